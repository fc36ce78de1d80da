/*
 * Checks a server for a newer software package and, if the user agrees, starts an external
 * installer. RunUpdateCheck picks file-name prefixes from the PLC version and calls
 * QueryRemoteFiles, which first gets a session token from the existing login or LoginToServer and
 * keeps it in SessionToken. The returned list decides whether to report up to date, fetch and
 * extract the installer package, and launch it with the chosen program file.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using App.About;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.Communication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlcFirmwareUpdate
{
	internal class FirmwareUpdater
	{
		public static string BaseFileName = "E506";
		public static string ProgramName = "E402SE";
		/// <summary>
		/// Shared static results of QueryRemoteFiles; a failed later query leaves the previous list
		/// in place.
		/// </summary>
		public static RemoteFileClass LatestRemoteFiles;
		public static RemoteFileClass RemoteFileList;
		public static datatoken SessionToken;

		/// <summary>
		/// Returns 0 on failure or an unexpected entry name, 1 when the newest entry matches this
		/// build, 2 when the user cancels, 3 after the installer starts.
		/// </summary>
		public static int RunUpdateCheck()
		{
			string packagePath = AppHelper.SettingsFolder + "LorsaTix.Software.170.rar";

			if(AppHelper.PlcVersion() == PLCVersionEnum.CZWorks)
			{
				BaseFileName = "E506SE";
				ProgramName = "E402SE";
			}
			else if(AppHelper.PlcVersion() == PLCVersionEnum.CDPLC
			&& !IsVersionNewer("1.0.0.0"))
			{
				BaseFileName = "E506C";
				ProgramName = "E402";
			}
			else
			{
				BaseFileName = "E506";
				ProgramName = "E402SE";
			}

			QueryRemoteFiles(BaseFileName,ref LatestRemoteFiles);
			if(LatestRemoteFiles == null) return 0;
			if(LatestRemoteFiles.FileInfoClassList == null || LatestRemoteFiles.FileInfoClassList.Length == 0) return 0;
			if(LatestRemoteFiles.FileInfoClassList[0] == null) return 0;
			if(LatestRemoteFiles.FileInfoClassList[0].name == null)
			{
				return 0;
			}

			// The entry name is read as four space-separated fields: prefix, version, a message
			// shown to the user, and an integer compared with the installed value.
			string[] parts = Regex.Split(LatestRemoteFiles.FileInfoClassList[0].name, " ",RegexOptions.IgnoreCase);
			if(parts.Length == 4)
			{
				if(parts[1] == AboutForm.Version && parts[0] == BaseFileName)
				{
					return 1;
				}

				DialogResult result = MessageBox.Show(parts[2], "提示",MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
				if (result == DialogResult.OK)
				{
					// The package is downloaded only when the remote number exceeds
					// AboutForm.IniIntValue; otherwise More.exe must already be in the install
					// folder.
					if(int.Parse(parts[3]) > AboutForm.IniIntValue)
					{
						bool success = RemoteLogin.DownloadFile(LatestRemoteFiles.FileInfoClassList[0].path, packagePath);
						if(!success) return 0;

						success = FileOps.ZipHelper.ExtractZip(packagePath, AppHelper.SettingsFolder +"LorsaTix.Install\\");
						// The archive is deleted before the result is checked, so it goes whether
						// or not extraction succeeded.
						File.Delete(packagePath);
						if(!success) return 0;
					}

					QueryRemoteFiles(ProgramName, ref RemoteFileList);
					if(RemoteFileList == null) return 0;
					RemoteFileInfoClass selectedFile = null;
					// An exact version match wins and stops the loop; a SOURCE entry is only a
					// fallback, and the last one seen is used.
					for(int i = 0; i < RemoteFileList.FileInfoClassList.Length; i++)
					{
						parts = Regex.Split(RemoteFileList.FileInfoClassList[i].name, " ",RegexOptions.IgnoreCase);
						if(parts[1] == AboutForm.Version && parts[0] == ProgramName)
						{
							selectedFile = RemoteFileList.FileInfoClassList[i];
							break;
						}

						if(parts[1] == "SOURCE" && parts[0] == ProgramName)
						{
							selectedFile = RemoteFileList.FileInfoClassList[i];
						}
					}

					if(selectedFile == null) return 0;
					string argument = selectedFile.path + " " + selectedFile.size;

           			Process.Start(AppHelper.SettingsFolder + "LorsaTix.Install\\More.exe", argument);
           			MainForm.GetInstance().Close();
				}
				else
				{
			 		return 2;
				}
			}
			else
			{
				return 0;
			}

			return 3;
		}

        #region 软件下载

		public static bool QueryRemoteFiles(string fileName, ref RemoteFileClass output)
		{
			// The token is fetched once and reused; a rejected query clears it below, forcing a
			// fresh login on the next call.
			if(SessionToken == null)
			{
				if(MainForm.LoginStatus)
				{
					SessionToken = RemoteLogin.Token;
				}
				else
				{
					if(!LoginToServer()) return false;
				}
			}

			string url = AppHelper.GetMqttUser() + "/telterex.app/yw=0x001";

			Dictionary<string, string> parameters = new Dictionary<string, string>();

			parameters.Add("token", SessionToken.token);
            parameters.Add("p2", fileName);

			string response = RemoteLogin.POST(url, parameters);
			if(response == "")
			{
				return false;
			}

			JsonSerializer serializer = new JsonSerializer();
			System.IO.StringReader reader = new System.IO.StringReader(response);
			JsonObject jsonObject = null;
			jsonObject = (JsonObject)serializer.Deserialize(new JsonTextReader(reader),typeof(JsonObject));
			if(jsonObject == null || jsonObject.code != 1 || jsonObject.data == null)
			{
				SessionToken = null;
				return false;
			}
			// Each element of the data array becomes one RemoteFileInfoClass; output is replaced
			// only after the checks above pass.
			JArray fileArray = (JArray)JsonConvert.DeserializeObject(jsonObject.data.ToString());

			output = new RemoteFileClass();
			output.FileInfoClassList = new RemoteFileInfoClass[fileArray.Count];

			for (int i = 0; i < fileArray.Count; i++)
			{
				reader = new StringReader(fileArray[i].ToString());
				output.FileInfoClassList[i] = (RemoteFileInfoClass)serializer.Deserialize(new JsonTextReader(reader),typeof(RemoteFileInfoClass));
			}

			return true;
		}

		public static bool LoginToServer()
		{
			string url = AppHelper.GetMqttUser() + "/telterex.app/yw=0x002";

		    Dictionary<string, string> parameters = new Dictionary<string, string>();
		    string deviceName = "EX-E506";
		    string deviceVersion = "0.0.0.32";

			if(AppHelper.PlcVersion() == PLCVersionEnum.CZWorks)
			{
				deviceName = "EX-E506C";
				deviceVersion = "0.0.0.32";
			}

		    parameters.Add("p0", deviceName);
		    parameters.Add("p1", deviceVersion);

			string response = RemoteLogin.POST(url,parameters);
			if(response == "")
			{
				return false;
			}

			JsonSerializer serializer = new JsonSerializer();
			System.IO.StringReader reader = new System.IO.StringReader(response);
			JsonObject jsonObject = (JsonObject)serializer.Deserialize(new JsonTextReader(reader),typeof(JsonObject));
			// On success the main form's button is set and the data payload becomes the token used
			// by QueryRemoteFiles.
			if(jsonObject.code == 1)
			{
				MainForm.GetInstance().ButtonChecked(1);
				reader = new System.IO.StringReader(jsonObject.data.ToString());
				SessionToken = (datatoken)serializer.Deserialize(new JsonTextReader(reader),typeof(datatoken));
			}
			else
			{
				return false;
			}

			return true;
		}
		#endregion

		public static bool IsVersionNewer(string version)
		{
			char[] separators = {'.'};
		    string[] otherParts = version.Split(separators);
		    string[] currentParts = AboutForm.Version.Split(separators);

			try
			{
				for(int index = 0;index < 3;index++)
				{
					int current = int.Parse(currentParts[index]);
					int other = int.Parse(otherParts[index]);
					if(current > other)
					{
						return true;
					}
					if(current < other)
					{
						return false;
					}
				}
			}
			catch
			{}

			return false;
		}
	}
}
