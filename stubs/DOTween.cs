// Stand-in for the DOTween tweening library: PrizeManager names its namespace but calls nothing of it.
namespace DG.Tweening
{
}
