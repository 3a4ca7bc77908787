/*
 * Builds bundle storage paths under Application.persistentDataPath, creating each folder whenever
 * its property is read.
 */
using UnityEngine;
using System.IO;

namespace TORVILOR
{
		public class AssetsBundlePathSetting
		{
				public AssetsBundlePathSetting ()
				{
				}

		public static string AssetsBundleRootPath {
			get { return EnsurePath (Application.persistentDataPath + "/AssetsBundle"); }
		}

		public static string ConfigDataFilePath {
			// Only the root folder is created here; the file itself is not.
			get { return AssetsBundleRootPath + "/ConfigData.assetbundle"; }
		}

		public static string ModelPath {
			get { return EnsurePath (AssetsBundleRootPath + "/Model"); }
		}

		public static string ScenePath {
			get { return EnsurePath (AssetsBundleRootPath + "/Scene"); }
		}
		public static string UIPath {
			get { return EnsurePath (AssetsBundleRootPath + "/UI"); }
		}

		public static string EnsurePath (string path)
		{
			if (!Directory.Exists (path))
				Directory.CreateDirectory (path);

			return path;
		}

		/// <summary>
		/// Reading the three folder properties creates those folders and the root; the returned
		/// values are discarded.
		/// </summary>
		public static void EnsureAllPath ()
		{
			var dir = ModelPath;
			dir = UIPath;
			dir = ScenePath;
		}
	}
}
