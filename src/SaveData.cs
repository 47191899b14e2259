/*
 * Holds the user's editor settings and stores them as XML in setting.xml next to the executable.
 * SaveDataManager serializes the whole object with DataContractSerializer. Failures on save or
 * load are written to the console and not thrown, and a failed load falls back to a fresh SaveData
 * with its default values.
 */
using System;
using System.Text;

using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using System.Drawing;

namespace MaDotPaint
{
	[System.Runtime.Serialization.DataContract]
	public class SaveData
	{
		/// <summary>
		/// 上からx個を塗りつぶす
		/// </summary>
		[DataMember]
		public int fillCapacity;

		/// <summary>
		/// ズームバーを有効にするかどうか
		/// </summary>
		[DataMember]
		public bool visibleZoomTrackbar;

		/// <summary>
		/// デフォルトでつくられる画像の横サイズ
		/// </summary>
		[DataMember]
		public int defaultImageSizeX = 64;

		/// <summary>
		/// デフォルトでつくられる画像の縦サイズ
		/// </summary>
		[DataMember]
		public int defaultImageSizeY = 64;

		/// <summary>
        /// デフォルトのパレット
        /// </summary>
		[DataMember]
		public string defaultPalette = "";

		/// <summary>
        /// デフォルトでつくられる背景画像の色、指定がなかった時は透明
        /// </summary>
		[DataMember]
		public Color defaultBackColor = Color.FromArgb(255, 0x01, 0xFF);

        /// <summary>
        /// グリッドを表示する
        /// </summary>
		[DataMember]
		public bool visibleGridLine = true;

        /// <summary>
        /// ツールチップを表示する
        /// </summary>
		[DataMember]
		public bool visibleToolTip = true;

		/// <summary>
		/// 市松模様を表示する
		/// </summary>
		[DataMember]
		public bool visibleCheckeredPattern = true;
	}

	class SaveDataManager
	{
		/// <summary>
		/// A relative name joined to the application base directory, so the settings follow the
		/// install folder, not the working directory.
		/// </summary>
		private static string path = "setting.xml";

		public static void save(SaveData data)
		{
			try {
				DataContractSerializer s = new DataContractSerializer(typeof(SaveData));
				var xvSettings = new XmlWriterSettings();
				// The false argument writes UTF-8 without a byte order mark.
				xvSettings.Encoding = new UTF8Encoding(false);
				XmlWriter xw = XmlWriter.Create(AppDomain.CurrentDomain.BaseDirectory + path, xvSettings);
				s.WriteObject(xw, data);
				xw.Close();
				Console.WriteLine("[SaveData save] save success.");
			}
			catch (Exception e) {
				Console.WriteLine("[SaveData save] save failed.\r\n" + e.StackTrace);
			}
		}
		/// <summary>
		/// Returns a usable object in every case: a missing or unreadable file gives new SaveData()
		/// with its initial values.
		/// </summary>
		public static SaveData load()
		{
			try {
				DataContractSerializer s = new DataContractSerializer(typeof(SaveData));
				using (XmlReader xr = XmlReader.Create(AppDomain.CurrentDomain.BaseDirectory + path)) {
					// DataContractSerializer does not run field initializers, so any member
					// missing from an existing file takes its type's default value instead of the
					// value set in SaveData.
					SaveData data = (SaveData)s.ReadObject(xr);
					Console.WriteLine("[SaveData load] load success.");
					return data;
				}
			}
			catch (Exception e) {
				Console.WriteLine("[SaveData load] load failed.\r\n" + e.StackTrace);
			}
			return new SaveData();
		}
	}
}
