namespace weldaVo.iwObjects
{
    /// <summary>
    /// Interface ids of the COM interfaces declared in this assembly.
    /// </summary>
    public static class Common
    {
        public const string IIDOfIMProgressForm = "5B1C3E47-2D0A-4C8E-9F61-7A3E2B9D4C10";
    }
}
