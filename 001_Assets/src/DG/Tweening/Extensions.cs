/*
 * Extension test of whether a Unity component is of type T.
 */
namespace DG.Tweening
{
    public static class TweenExtensions2
    {
        public static bool IsComponentOfType<T>(
            this UnityEngine.Component component)
        {
            // A null component yields false.
            return component is T;
        }
    }
}
