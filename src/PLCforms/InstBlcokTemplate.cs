/*
 * A serializable template holding lists of lines, nodes and configurations, each configuration
 * owning instance items with an edit level and a list of instance names. The named constructor
 * saves it at once as XML to tmp\<Name>.dat under the application folder, and WriteToFile repeats
 * that save.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using App.Logging;
using ELSAREL.LorsaTix.WinForms;

namespace ELSAREL.LorsaTix.PLCforms
{
	[Serializable]
	public class InstBlcokTemplate
	{
		public double Version;
		public string Name;
		public List<LineStrut> LineStc;
		public List<NodeStruct> NodeStc;

		public List<Config> ConfigArr;

		public InstBlcokTemplate(string TemplateName)
		{
			InitializeDefaults();

			Name = TemplateName;
			// A failed write does not abort construction; the error is only shown and the object
			// stays usable.
			if (!WriteToFile())
				AppHelper.ShowError("Failed to write template file: " + Application.StartupPath + @"\tmp\" + Name + ".dat");
		}
		public InstBlcokTemplate()
		{
			InitializeDefaults();
		}
		private void InitializeDefaults()
		{
			Name = "";
			Version	= 1.0;
			LineStc = new List<LineStrut>();
			NodeStc = new List<NodeStruct>();

			ConfigArr = new List<Config>();

			// Each list starts with one default entry, so a new template always has index 0
			// filled.
			LineStc.Add(new LineStrut());
			NodeStc.Add(new NodeStruct());

			Config config = new Config();
			config.InstArr = new List<InstItem>();

			InstItem instItem = new InstItem();
			instItem.InstNames = new List<string>();
			config.InstArr.Add(instItem);

			ConfigArr.Add(config);
		}
		public bool WriteToFile()
		{
			return AppHelper.SerializeXmlFile(this, Application.StartupPath + @"\tmp\" + Name + ".dat");
		}
		[Serializable]
		public struct Config
		{
			public int GPIndex;
			public int EditIndex;
			public int Row;
			public int Column;

			public List<InstItem> InstArr;
		}
		[Serializable]
		public struct InstItem
		{
			public EditLevelEnum EditLevel;
			public bool IsIn;
			public List<string> InstNames;
		}
		public enum EditLevelEnum
		{
			Forbid = 0,
			Inst =1,
			Operator = 2,
			InstAndOp = 3,
			User = 4,
			Advanced = 100,
		}
	}
}
