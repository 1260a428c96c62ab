using System;

namespace Files
{
    #region 类定义 - 文件记录

    /// <summary>
    /// 文件记录
    /// </summary>
    public class FileRecord
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        private string name = "";
        /// <summary>
        /// 文件名称
        /// </summary>
        public string fileName { 
            get
            {
                return name;
            }
            set
            {
                name = value;
            } 
        }
        /// <summary>
        /// 文件MD5值
        /// </summary>
        private string checksum = "";
        /// <summary>
        /// 文件MD5值
        /// </summary>
        public string md5
        {
            get
            {
                return checksum;
            }
            set
            {
                checksum = value;
            }
        }
        /// <summary>
        /// 文件内容
        /// </summary>
        private byte[] content;
        /// <summary>
        /// 文件内容
        /// </summary>
        public byte[] fileBin
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
        /// <summary>
        /// 时间戳
        /// </summary>
        private DateTime timestamp;
        /// <summary>
        /// 时间戳
        /// </summary>
        public DateTime lastdate
        {
            get
            {
                return timestamp;
            }
            set
            {
                timestamp = value;
            }
        }
        /// <summary>
        /// 序号
        /// </summary>
        private long fileSize;
        /// <summary>
        /// 序号
        /// </summary>
        public long GetFileSize()
        {
            return fileSize;
        }
        /// <summary>
        /// 序号
        /// </summary>
        public void SetFileSize(long value)
        {
            fileSize = value;
        }
        /// <summary>
        /// 备用名称
        /// </summary>
        private string backupName = "";
        /// <summary>
        /// 备用名称
        /// </summary>
        public string fileBk
        {
            get
            {
                return backupName;
            }
            set
            {
                backupName = value;
            }
        }
    }
    #endregion
}

namespace FileMeta
{
    #region 用于存储文件的类定义(Unicode)
    /// <summary>
    /// 用于存储文件的类定义(Unicode)
    /// </summary>
    public class FileRecordMeta : Files.FileRecord
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        private string folder = "";
        /// <summary>
        /// 文件名称
        /// </summary>
        public string GetFolder()
        {
            return folder;
        }
        /// <summary>
        /// 文件名称
        /// </summary>
        public void SetFolder(string value)
        {
            folder = value;
        }
        private string owner = "";
        public string GetOwner()
        {
            return owner;
        }
        public void SetOwner(string value)
        {
            owner = value;
        }
    }
    #endregion
}
