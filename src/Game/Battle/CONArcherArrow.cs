// The Archer's arrow (prefab NewburyArrow). The build names the same arrow after the Archer, so it is a CONArrow too.
public class CONArcherArrow : CONArrow
{
}
