/// <summary>
/// Running totals of item bonuses, all floats and zero after Clear. Being a struct, it is copied by
/// value, so a local copy of the static field in UserItemData does not change the stored totals.
/// </summary>
public struct sItemBaseData
{
    public float _itemVictoryAddGoldPercent; //장비아이템 웨이브 성공시 1분골드 추가, %당 5G
    public float _itemVictoryAddRes; //보석 아이템 
    public float _itemVictoryAddStone; //유틸 아이템, 웨이브 성공시 스톤증가, % 당 1
    public float _itemWorkerGetAmount; //유틸 아이템 자랑스런 엉덩이 + 웨이브 성공시 스톤 획득양 % 증가
    public float _itemWorkerGetSpeed; //유틸 아이템 춤추는 엉덩이 + 웨이브 성공시 스톤 발사 길이 감소   
    public float _itemManaSpeed;  //유틸 아이템 근본없는 양파왕 + WP 완충 시간 % 단축, 1초당 0.5
    public float _itemStartAutoManaPercent; //유틸 아이템 뽀글이 + 게임 시작시 웨이브포인트 획득된 상태로 시작, WP 최대치의 % 만큼 획득
    public float _itemWaveJumpPercent; //유틸 아이템 이펙트 맛집 + 웨이브 3번마다 건너뛰기, % 확률로 한번에 2번건너뜀, 1마다 0.2초씩 빨라짐
    public float _itemWaveJumpCnt; //영웅 부스트 효과
    public float _itemReturnAddStone; //기본굴리기
    public float _itemReturnWave; //기본굴리기 웨이브 반환 스톤
    public float _itemGameSpeed; //유틸 아이템 + 게임 배속 단축
    public float _itemWaveSpawPercent; //유틸 아이템 + 웨이브 유닛 추가 소환 확률
    /// <summary>
    /// Zeroes every bonus so the totals can be summed again from scratch. A field added above must
    /// also be reset here, or it keeps its old total after a Clear.
    /// </summary>
    public void Clear()
    {
        _itemVictoryAddGoldPercent = 0f;
        _itemVictoryAddRes = 0f;
        _itemVictoryAddStone = 0f;
        _itemWorkerGetAmount = 0f;
        _itemWorkerGetSpeed = 0f;
        _itemManaSpeed = 0f;
        _itemStartAutoManaPercent = 0f;
        _itemWaveJumpPercent = 0f;
        _itemWaveJumpCnt = 0f;
        _itemReturnAddStone = 0f;
        _itemReturnWave = 0f;
        _itemGameSpeed = 0f;
        _itemWaveSpawPercent = 0f;
    }
}
