/*
 * Plain property bags for a remote user account, the per-device entries attached to it, and a
 * remote file listing. They hold no logic, and the JArray properties keep raw Json.NET arrays
 * rather than typed values.
 */
using Newtonsoft.Json.Linq;

namespace ELSAREL.LorsaTix.Communication
{
    public class RemoteUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
        public string Mobile { get; set; }
        public JArray snList { get; set; } //sn数组
        public sninfo[] sninfo { get; set; }

        /// <summary>
        /// Sets nothing, so every property stays null until assigned.
        /// </summary>
        public RemoteUser()
        {

        }


    }

    public class sninfo
    {
        public string sn { get; set; }
        public JArray rule { get; set; }
        public string network { get; set; }
        public string nickname { get; set; }
        public string status { get; set; }
    }

    public class RemoteFileClass
    {
        public string FileSoet { get; set; }
        /// <summary>
        /// Each element describes one file entry, and the array is null until assigned.
        /// </summary>
        public RemoteFileInfoClass[]  FileInfoClassList{ get; set; }//文件信息
    }
    public class RemoteFileInfoClass
    {   
        public string id { get; set; }//文件列表信息
        public string name { get; set; }//文件列表信息
        public string type { get; set; }//文件列表信息
        public string size { get; set; }//文件列表信息
        public string path { get; set; }//文件列表信息
    }
}
