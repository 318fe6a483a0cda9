// Town worker kinds; 1..3 are the gold, wood and jewel workers
public enum eWorkerType
{
    None,
    GoldWorker,
    WoodWorker,
    JewelWorker,
    Enhance
}
