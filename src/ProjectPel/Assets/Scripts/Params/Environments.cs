using UnityEngine;

public static class Environments
{
	//환경정보
	public const int _heroSlotMaxNum = 5;				//영웅 슬롯 수
	public const int _towerSlotMaxNum = 6;				//타워 슬롯 수
	public const int _maxBowmanNum = 9;					//바우맨_덱 최대 장착 수
	public const int _maxFootmanNum = 5;				//풋맨_덱 최대 장착 수
	public const int _maxBombNum = 2;					//밤베란_덱 최대 장착 수
	public const int _maxCatapultNum = 2;				//캐터펄트_덱 최대 장착 수
	public static Vector2 _referenceResolution;
	public static float _gravity = -100f;	
	
	public const float _slowScale = 0f;					//기절시 애니메이션 속도 최소값 _baseRunAniSpeed*0.3f 이하 X
	public const float _deathRateMin = 0.4f;
	public const float _bowmanDeltaX = -0.65f;			//기본형 바우맨 내부적인 x좌표 조정 값
	public const float _bowmanDeltaY = -0.57f;			//기본형 바우맨 내부적인 y좌표 조정 값
	/// <summary>
	/// Spawn positions are -14 and +14 and are mutable, unlike the constants around them.
	/// </summary>
	public static float _genPos1 = -(12f + 2f);			//건물 연구소 테이블에 의한 변경
	public static float _genPos2 = (12f + 2f);			//건물 연구소 테이블에 의한 변경
	public static float _attackFloat = 200f;				//공격 오브젝트 Z축 간섭 보정

	public static float _maxWP = 10f;		//검은 기름 최대치

	public const int _maxFirstTowerCount = 3;			//처음 등장하는 타워 수

	public const int _maxGateDecoLevel = 45;			//성벽 꾸미기 최대 레벨
	public const int _maxBowmanSkinLevel = 18;			//바우 스킨 최대 레벨
	public const int _maxFootManSkinLevel = 11;			//풋맨 스킨 최대 레벨
	public const int _maxBombSkinLevel = 6;				//밤베란 스킨 최대 레벨
	public const int _maxCatapultSkinLevel = 6;			//캐터펄트 스킨 최대 레벨
	public const int _maxBowmanUpgradeLevel = 162;		//바우맨 그레이드 업그레이드 최대치

	/// <summary>
	/// These have no initializer, so both stay 0 until assigned.
	/// </summary>
	public static float _WP_RATE_TIME;			//기름 재생 지연 시간
	public static float _WAVE_DELAY_TIME;	//웨이브 딜레이 시간

	public const float _maxObtainTowerNum = 999f;		//최대 획득 타워 수
	/// <summary>
	/// Both limits fit well inside int's 2,147,483,647 maximum.
	/// </summary>
	public const int _plusMaxGold = 100000000;			//증가가능한 최대 골드
	public const int _plusMaxJewel = 10000000;			//증가가능한 최대 젬 수치

	public const int MAX_WP_COUNT = 4;				//기름 보유 제한

	/// <summary>
	/// Rebuilt from the base of 10 each call rather than added to. Example: 3 upgrades give 13.
	/// </summary>
	public static void UpdateMaxWp()
	{
        _maxWP = 10 + UserTownData.GetManaMaxUpgradeCnt();
	}

	public const int _TOOLTIP_MAX = 6;					//툴팁 최대 개수
	static public int _tooltipCount = 0;
	
	static public Color32 _colorBlack = new Color32(0, 0, 0, 255);
	/// <summary>
	/// The alpha variants keep the same RGB as their opaque colors, with alpha 0.
	/// </summary>
	static public Color32 _colorBlackAlpha = new Color32(0, 0, 0, 0);
	static public Color32 _colorGreen = new Color32(79, 255, 27, 255);
	static public Color32 _colorGreenAlpha = new Color32(79, 255, 27, 0);
	static public Color32 _colorRed = new Color32(255, 29, 29, 255);
	static public Color32 _colorIceBlue = new Color32(12, 113, 255, 255);
	static public Color32 _colorRedAlpha = new Color32(255, 29, 29, 0);
	static public Color32 _colorPurple = new Color32(127, 0, 255, 255);
	static public Color32 _colorLightBlue = new Color32(0, 102, 204, 255);
	static public Color32 _colorLightRed = new Color32(204, 51, 0, 255);
	static public Color32 _colorLightYellow = new Color32(255, 206, 0, 255);

	/// <summary>
	/// Read once at static initialization, so later screen-size changes are not reflected.
	/// </summary>
	static public Vector2 _screenHalf = new Vector2(-(Screen.width * 2f), 0f);
	static public Vector3 _screenCenter = new Vector3(3f, 4f, 1f);
	static public Vector3 _deathInitPos = new Vector3(0f, +20f, 0f);

    public const string attackColliderName = "AttackCollider";
    public const string healColliderName = "HealCollider";
    public const string beHitColliderName = "BeHitCollider";
    public const string detectColliderName = "DetectCollider";
    public const string entityColliderName = "EntityTouchCol";
    public const string myColliderName = "MyTouchCol";
    public const string spriteObjectName = "SpriteObject";
    public const string particleObjectName = "ParticleObject";
    public const string animationObjectName = "AnimationObject";
    public const string shootTsAtkName = "ShootPosAtk";
    public const string shootTsAddName = "ShootPosAdd";
    public const string shootTsSkillName = "ShootPosSkill";
    public const string eyeBlinkAniName = "EyeBlink";
    public const string hairAniName = "HairLooping";

    public static eDeviceType _deviceType = eDeviceType.Phone;

    public static int _bgmOn = 0;
	public static int _effOn = 0;
	public static int _tabletOn = 0;

	public static bool bAdsOnOff = false;
	// 노티, 광고 시간
    public static int LocalPushDayTime = 86400;		// 하루.
    public static int LocalPushRewardTime = 14400;	// 4시간
}
