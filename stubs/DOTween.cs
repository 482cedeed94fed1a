// Stand-in for the tween package: the namespace that the tank and theme screens import. Nothing
// in it is called.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
