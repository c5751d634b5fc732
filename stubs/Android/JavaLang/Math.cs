// Stand-in for Java.Lang.Math: java.lang.Math as the app calls it.
namespace Java.Lang
{
    /// <summary>
    /// Basic numeric functions.
    /// </summary>
    public static class Math
    {
        public static float Abs(float value)
        {
            return System.Math.Abs(value);
        }
    }
}
