using System.Threading;

namespace Garlalor
{
    public static class ThreadManagement
    {
        private static int _mainThreadId;

        /// <summary>
        /// Records the calling thread as the main thread.
        /// </summary>
        public static void Initialize()
        {
            _mainThreadId = Thread.CurrentThread.ManagedThreadId;
        }
    }
}
