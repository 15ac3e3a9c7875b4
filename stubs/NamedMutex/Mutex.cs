// Stand-in for a named Windows mutex (System.Threading.Mutex created with a name), which Mono
// shares only within one process, so that no second control center can tell that one runs. It
// lies in namespace ALVATEC.NorleRix, so that SingleProgramInstance binds to it instead of the
// framework class. The mutex named N is an exclusive lock (flock) on <temp>/N.mutex; the process
// that holds the lock owns the mutex, and the lock ends with that process at the latest.
using System.IO;
using System.Runtime.InteropServices;

namespace ALVATEC.NorleRix
{
    public sealed class Mutex
    {
        private const int LOCK_EX = 2;
        private const int LOCK_NB = 4;
        private const int LOCK_UN = 8;

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);

        private readonly FileStream _file;

        /// <summary>
        /// Opens the mutex named name; with initiallyOwned the caller takes it unless another
        /// process holds it. createdNew tells whether the caller got it.
        /// </summary>
        public Mutex(bool initiallyOwned, string name, out bool createdNew)
        {
            _file = new FileStream(Path.Combine(Path.GetTempPath(), name + ".mutex"), FileMode.OpenOrCreate,
                                   FileAccess.ReadWrite, FileShare.ReadWrite);
            createdNew = initiallyOwned && flock(Descriptor, LOCK_EX | LOCK_NB) == 0;
        }

        /// <summary>
        /// Gives up the mutex that this process owns.
        /// </summary>
        public void ReleaseMutex()
        {
            flock(Descriptor, LOCK_UN);
        }

        private int Descriptor
        {
            get { return _file.SafeFileHandle.DangerousGetHandle().ToInt32(); }
        }
    }
}
