// Stand-in for the browser plug-in runtime's per-site isolated store, which desktop .NET lacks
// (its GetUserStoreForSite throws NotSupportedException). The site's store is the folder
// IsolatedStorage/site under the user's local application data folder.
namespace System.IO.IsolatedStorage
{
    internal class IsolatedStorageFileStream : FileStream
    {
        public IsolatedStorageFileStream(string path, FileMode mode, FileAccess access)
            : base(path, mode, access)
        {
        }
    }

    internal class IsolatedStorageFile : IDisposable
    {
        private readonly string root;

        private IsolatedStorageFile(string root)
        {
            this.root = root;
        }

        public static IsolatedStorageFile GetUserStoreForSite()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            return new IsolatedStorageFile(Directory.CreateDirectory(Path.Combine(appData, "IsolatedStorage", "site")).FullName);
        }

        public bool FileExists(string path)
        {
            return File.Exists(Path.Combine(root, path));
        }

        public IsolatedStorageFileStream CreateFile(string path)
        {
            return OpenFile(path, FileMode.Create, FileAccess.ReadWrite);
        }

        public IsolatedStorageFileStream OpenFile(string path, FileMode mode, FileAccess access)
        {
            try
            {
                return new IsolatedStorageFileStream(Path.Combine(root, path), mode, access);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // As in the real store, I/O failures reach the caller as IsolatedStorageException.
                throw new IsolatedStorageException("Operation not permitted on " + path, e);
            }
        }

        public void Dispose()
        {
        }
    }
}
