// Stand-in for the Windows shell's COM library (Shell32), which is not on these machines and has
// no package. It holds only what Form1.getTargetFile calls, and reads the shortcut's target from
// the .lnk file itself (Shell Link binary format).
using System;
using System.IO;
using System.Text;

namespace Shell32 {
    public class Shell {
        /// <summary>
        /// Opens a folder; null when it can't be opened.
        /// </summary>
        public Folder NameSpace(string dir) {
            if (!Directory.Exists(dir)) {
                return null;
            }
            return new Folder(dir);
        }
    }

    public class Folder {
        private string dir;

        public Folder(string dir) {
            this.dir = dir;
        }

        /// <summary>
        /// Finds a file in this folder; null when there is no such file.
        /// </summary>
        public FolderItem ParseName(string name) {
            string path = Path.Combine(dir, name);
            if (!File.Exists(path)) {
                return null;
            }
            return new FolderItem(path);
        }
    }

    public class FolderItem {
        private string path;

        public FolderItem(string path) {
            this.path = path;
        }

        public object GetLink {
            get { return new ShellLinkObject(path); }
        }
    }

    public class ShellLinkObject {
        private string lnkFile;

        public ShellLinkObject(string lnkFile) {
            this.lnkFile = lnkFile;
        }

        /// <summary>
        /// The shortcut's target: LocalBasePath followed by CommonPathSuffix from its LinkInfo
        /// block, or an empty string when the shortcut has no LinkInfo.
        /// </summary>
        public string Path {
            get {
                byte[] data = File.ReadAllBytes(lnkFile);
                int flags = BitConverter.ToInt32(data, 20);
                int pos = 76; // end of the header
                if ((flags & 1) != 0) { // HasLinkTargetIDList
                    pos += 2 + BitConverter.ToUInt16(data, pos);
                }
                if ((flags & 2) == 0) { // no HasLinkInfo
                    return String.Empty;
                }
                int localBasePath = pos + BitConverter.ToInt32(data, pos + 16);
                int commonPathSuffix = pos + BitConverter.ToInt32(data, pos + 24);
                return readString(data, localBasePath) + readString(data, commonPathSuffix);
            }
        }

        private static string readString(byte[] data, int start) {
            int end = Array.IndexOf(data, (byte)0, start);
            return Encoding.Default.GetString(data, start, end - start);
        }
    }
}
