namespace Garlalor
{
    public static class ThreadManagement
    {
        /// <summary>
        /// App calls this at start; nothing in the game asks for the main thread later, so nothing is kept.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
