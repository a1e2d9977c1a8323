// SHELL: temporary, to be replaced by the real implementation.
namespace InternetOrder
{
    public static class SplashHelper
    {
        public static SplashForm Show() { throw new System.NotImplementedException(); }
        public static void Hide() { }
    }
}
