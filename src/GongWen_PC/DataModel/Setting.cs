/*
 * Holds user preferences as public fields, and the constructor fills every field, so a new
 * instance is a complete default configuration. GetOpenDataBaseTypeName and SetOpenDataBaseType
 * convert the startup mode to and from display text, using the data-base path itself as the text
 * for the default-data-base mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GongWen_PC.DataModel
{
	public class Setting
	{
		public OpenDataBaseType OpenDataBaseType;

		public string DefaultDataBasePath;

		public string LastOpenDataBasePath;

		public string DefaultFontName;

		public float DefaultFontSize;

		public bool ShowArticleAbstract;

		public string DefaultWebSearchTypeName;

		public FormWindowState DefaultWindowState;

		public Point DefaultWindowLocation;

		public Size DefaultWindowSize;

		private string GetDefaultDataBasePath()
		{
			// Joins the user's personal folder, a fixed folder name and a fixed file name with the
			// platform separator.
			string[] array = new string[5];
			array[0] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			array[1] = System.IO.Path.DirectorySeparatorChar.ToString();
			array[2] = "公文写作神器素材库";
			array[3] = System.IO.Path.DirectorySeparatorChar.ToString();
			array[4] = "默认素材库.gwdb";
			return string.Concat(array);
		}

		public Setting()
		{
			this.OpenDataBaseType = OpenDataBaseType.OpenDefaultDataBase;
			this.DefaultDataBasePath = this.GetDefaultDataBasePath();
			this.LastOpenDataBasePath = this.GetDefaultDataBasePath();
			this.DefaultFontName = "微软雅黑";
			this.DefaultFontSize = 10.5f;
			this.ShowArticleAbstract = true;
			this.DefaultWebSearchTypeName = "搜索政府网站";
			this.DefaultWindowState = FormWindowState.Normal;
			// Example: a 1920x1080 primary screen gives a 1440x864 window placed at (240, 108),
			// centred by integer division.
			this.DefaultWindowSize = new Size(Screen.PrimaryScreen.Bounds.Width * 3 / 4, Screen.PrimaryScreen.Bounds.Height * 4 / 5);
			this.DefaultWindowLocation = new Point((Screen.PrimaryScreen.Bounds.Width - this.DefaultWindowSize.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - this.DefaultWindowSize.Height) / 2);
		}

		public string GetOpenDataBaseTypeName()
		{
			string result;
			switch (this.OpenDataBaseType)
			{
			case OpenDataBaseType.LastOpenDataBase:
				result = "启动时载入最近打开的素材库";
				break;
			case OpenDataBaseType.ChooseWhenLaunch:
				result = "每次启动软件时询问";
				break;
			case OpenDataBaseType.OpenDefaultDataBase:
				result = PathHelper.GetFullPathFromStartup(this.DefaultDataBasePath);
				break;
			default:
				result = string.Empty;
				break;
			}
			return result;
		}

		/// <summary>
		/// Input matching neither fixed text is taken as a data-base path, so any output of
		/// GetOpenDataBaseTypeName can be passed back; such a path is stored through
		/// PathHelper.ToRelativeToStartup.
		/// </summary>
		public void SetOpenDataBaseType(string input)
		{
			if (!(input == "启动时载入最近打开的素材库"))
			{
				if (input == "每次启动软件时询问")
				{
					this.OpenDataBaseType = OpenDataBaseType.ChooseWhenLaunch;
				}
				else
				{
					this.OpenDataBaseType = OpenDataBaseType.OpenDefaultDataBase;
					this.DefaultDataBasePath = PathHelper.ToRelativeToStartup(input);
				}
			}
			else
			{
				this.OpenDataBaseType = OpenDataBaseType.LastOpenDataBase;
			}
		}
	}
}
