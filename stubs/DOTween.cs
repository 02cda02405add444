// Stand-in for the DOTween tweening package: the game only names its namespace, DG.Tweening.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
