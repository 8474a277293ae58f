/*
 * Describes one file to be transferred into a binary-file depot: it records the local file's
 * metadata when constructed, derives a cached integer identity from that metadata, and works out
 * where the file will be stored. Equals, the == and != operators and GetHashCode all go through
 * Id, so two instances built from the same unchanged file and author count as the same transfer.
 * The int constructor sets that identity directly, so it can serve as a lookup key.
 * GetNewDestFilePath (new upload) or GetUpdateDestFilePath (replacing an existing stored file)
 * fills the Dest* path properties, which stay null until one of them is called.
 */
using System.IO;
using System;
using BinaryFileUploadType = PELDEBEX.ServerCluster.Object.BinaryFileUploadType;
using Entity = PELDEBEX.ServerCluster.Object.Entity;
namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    /// <summary>
    /// 文件传输回调
    /// </summary>
    [Serializable]
    public class TransferFileInfo
    {
        /// <summary>
        /// -1 marks "not yet computed"; Id computes the value on first read and caches it.
        /// </summary>
        private int m_id = -1;
        /// <summary>
        /// 标识
        /// </summary>
        public int Id
        {
            get
            {
                // The hash is taken once. Changing DestFilename or the Dest* paths later does not
                // change Id, and BinaryFileId and DestFilename are never part of it.
                if (m_id == -1)
                {
                    // A null author contributes "-", so author-less transfers of the same file
                    // still share an Id.
                    string authorInfo = Author == null ? "-" : string.Format("{0}-{1}", Author.EntityType, Author.Id);
                    // Concatenates path, size, type, both timestamps and author into one string
                    // and hashes it. Touching or resizing the file before construction therefore
                    // yields a different Id.
                    m_id = (string.Format("{0}{1}{2}{3}", LocalFilePath, FileSize, FileType, Utils.Common.Format.FormatISODateTime(CreationTime)) + Utils.Common.Format.FormatISODateTime(LastWriteTime) + "-" + authorInfo).GetHashCode();
                }
                return m_id;
            }
        }

        Entity author;
        /// <summary>
        /// 作者信息
        /// </summary>
        public Entity Author
        {
            get { return author; }
            private set { author = value; }
        }
        Guid binaryFileId;
        /// <summary>
        /// 二进制文件Id
        /// </summary>
        public Guid BinaryFileId
        {
            get { return binaryFileId; }
            private set { binaryFileId = value; }
        }
        string localFilePath;
        /// <summary>
        /// 本地源文件路径
        /// </summary>
        public string LocalFilePath
        {
            get { return localFilePath; }
            private set { localFilePath = value; }
        }
        DateTime creationTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreationTime
        {
            get { return creationTime; }
            private set { creationTime = value; }
        }
        DateTime lastWriteTime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return lastWriteTime; }
            private set { lastWriteTime = value; }
        }
        long fileSize;
        /// <summary>
        /// 大小
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
            private set { fileSize = value; }
        }
        BinaryFileUploadType fileType;
        /// <summary>
        /// 文件类型
        /// </summary>
        public BinaryFileUploadType FileType
        {
            get { return fileType; }
            private set { fileType = value; }
        }

        string m_destFilename = null;
        /// <summary>
        /// 目的文件名
        /// </summary>
        /// <remarks>
        /// 默认是文件名不包括完整路径
        /// 如果外部没有设置m_destFilename，那么取文件名不包括完整路径
        /// 如果外部设置了m_destFilename，那么按外部设置m_destFilename
        /// </remarks>
        public string DestFilename
        {
            get
            {
                // Setting null (including through the constructors' default) restores the fallback
                // to the local file name. For example, a LocalFilePath of C:\a\b.txt gives b.txt.
                if (m_destFilename != null)
                {
                    return m_destFilename;
                }
                else
                {
                    return Path.GetFileName(LocalFilePath);
                }
            }
            set { m_destFilename = value; }
        }
        /// <summary>
        /// Reachable only from inside this class; it leaves every field at its default.
        /// </summary>
        TransferFileInfo()
        {
            m_id = -1;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="localFilePath">本地源文件路径</param>
        /// <param name="destFilename">目的文件名</param>
        /// <param name="author">作者信息</param>
        /// <param name="fileType">二进制文件类型</param>
        public TransferFileInfo(string localFilePath, string destFilename = null, Entity author = null, BinaryFileUploadType fileType = BinaryFileUploadType.BinaryFile)
        {
            m_id = -1;
            LocalFilePath = localFilePath;
            DestFilename = destFilename;
            Author = author;
            FileType = fileType;
            // FileInfo reads the metadata right away, so the file is expected to exist here. Its
            // Length throws if it does not.
            var tmpFileInfo = new FileInfo(localFilePath);
            CreationTime = tmpFileInfo.CreationTime;
            LastWriteTime = tmpFileInfo.LastWriteTime;
            FileSize = tmpFileInfo.Length;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="destFilename">目的文件名</param>
        /// <param name="author">作者信息</param>
        /// <param name="fileType">二进制文件类型</param>
        public TransferFileInfo(string destFilename, Entity author, BinaryFileUploadType fileType)
        {
            m_id = -1;
            DestFilename = destFilename;
            Author = author;
            FileType = fileType;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="localFilePath">本地源文件路径</param>
        /// <param name="binaryFileId">二进制文件Id</param>
        public TransferFileInfo(string localFilePath, Guid binaryFileId)
            : this(localFilePath)
        {
            // Runs after the chained constructor has read the file, with a null destination name,
            // no author and the BinaryFile type.
            BinaryFileId = binaryFileId;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="transferFileId">标识</param>
        public TransferFileInfo(int transferFileId)
        {
            // Bypasses the metadata hash so an instance can be built just to compare against one
            // whose Id is already known; all other properties stay at their defaults.
            m_id = transferFileId;
        }

        string destFileDepotPath = null;
        /// <summary>
        /// 二进制文件仓库路径
        /// </summary>
        public string DestFileDepotPath
        {
            get { return destFileDepotPath; }
            private set { destFileDepotPath = value; }
        }
        string destFilePathWithDepot = null;//二进制文件存储的完整路径，包括二进制文件仓库前缀
        /// <summary>
        /// 二进制文件存储的完整路径，包括二进制文件仓库前缀
        /// </summary>
        public string DestFilePathWithDepot
        {
            get { return destFilePathWithDepot; }
            private set { destFilePathWithDepot = value; }
        }
        string destFilePathWithoutDepot = null;//二进制文件存储的完整路径，不包括二进制文件仓库前缀
        /// <summary>
        /// 二进制文件存储的完整路径，不包括二进制文件仓库前缀
        /// </summary>
        public string DestFilePathWithoutDepot
        {
            get { return destFilePathWithoutDepot; }
            private set { destFilePathWithoutDepot = value; }
        }

        /// <summary>
        /// 获取更新的二进制文件存储的完整路径，包括二进制文件仓库前缀
        /// </summary>
        /// <param name="binaryFilePath">原有二进制文件存储的完整路径，包括二进制文件仓库前缀</param>
        /// <returns>更新的二进制文件存储的完整路径，包括二进制文件仓库前缀</returns>
        public string GetUpdateDestFilePath(string binaryFilePath)
        {
            // Only DestFilePathWithDepot is updated. DestFileDepotPath and
            // DestFilePathWithoutDepot keep whatever values they already had.
            DestFilePathWithDepot = binaryFilePath + ".temp";
            DestFilePathWithDepot = Utils.Common.Disk.RemoveInvalidChar(DestFilePathWithDepot);
            DestFilePathWithDepot = Utils.Common.Disk.GetMaxFilePath(DestFilePathWithDepot);
            return DestFilePathWithDepot;
        }

        /// <summary>
        /// 获取新的二进制文件存储的完整路径，包括二进制文件仓库前缀
        /// </summary>
        /// <param name="depotPath">二进制文件仓库路径</param>
        /// <returns>新的二进制文件存储的完整路径，包括二进制文件仓库前缀</returns>
        public string GetNewDestFilePath(string depotPath)
        {
            // Stored so the depot prefix can be read back later; the relative path below is built
            // without it.
            DestFileDepotPath = depotPath;
            // UTC is used, so files are grouped by UTC day rather than local day.
            var nowUTC = DateTime.UtcNow;
            var fileAuthor = Author != null ? Author.EntityType.ToString() : "DefaultOwner";//默认文件保存在DefaultOwner对应的目录中
            // Builds the relative folder author-type\file-type\year\month\day, using
            // "DefaultOwner" when there is no author. Month and day come from int.ToString and are
            // not zero-padded, so month 3 gives "3". The result is then passed through
            // GetTempFileNameWithFullPath.
            var destDir = Utils.Common.Disk.GetTempFileNameWithFullPath(Path.Combine(fileAuthor, FileType.ToString(), nowUTC.Year.ToString(), nowUTC.Month.ToString(), nowUTC.Day.ToString()), null);
            // Path.GetFileName drops any directory part a caller placed in DestFilename, so it
            // cannot move the file outside destDir.
            DestFilePathWithoutDepot = Path.Combine(destDir, Path.GetFileName(DestFilename));
            DestFilePathWithDepot = Path.Combine(depotPath, DestFilePathWithoutDepot);
            var tmpFilePath = Utils.Common.Disk.RemoveInvalidChar(DestFilePathWithDepot);
            tmpFilePath = Utils.Common.Disk.GetMaxFilePath(tmpFilePath);
            // If cleaning changed the full path, the relative path is rebuilt from the cleaned
            // file name on top of the uncleaned destDir, so the two paths keep the same file name.
            if (DestFilePathWithDepot != tmpFilePath)
            {
                DestFilePathWithDepot = tmpFilePath;
                DestFilePathWithoutDepot = Path.Combine(destDir, Path.GetFileName(tmpFilePath));
            }
            return DestFilePathWithDepot;
        }

        /// <summary>
        /// 比较两个文件传输包是否为相同包
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == this) return true;
            if (obj == null) return false;
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance, even with the same Id.
            if (obj.GetType() != GetType()) return false;
            TransferFileInfo obj1 = (TransferFileInfo)obj;
            return Id == obj1.Id;
        }

        /// <summary>
        /// 比较两个文件传输包是否为相同包
        /// </summary>
        public static bool operator ==(TransferFileInfo obj1, TransferFileInfo obj2)
        {
            // This also covers both sides being null. The casts to object on the next line avoid
            // calling this operator again recursively.
            if (object.ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// 比较两个文件传输包是否为相同包
        /// </summary>
        public static bool operator !=(TransferFileInfo obj1, TransferFileInfo obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Built from the same Id that Equals compares, so equal instances always have equal
            // hash codes.
            return Id.GetHashCode();
        }
    }
}
