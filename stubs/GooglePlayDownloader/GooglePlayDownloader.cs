// Stand-in for the GooglePlayDownloader plug-in (APK expansion files): the expansion folder is a folder on this machine's disk named by a test's own call; the download writes the main file there.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader {
	/// <summary>Set by a test's own call: the expansion folder (null: no external storage).</summary>
	public static string expansionFolder;
	const string mainFileName = "main.obb";

	static GooglePlayDownloader(){
		Engine.onReset += () => expansionFolder = null;
	}

	public static bool RunningOnAndroid(){
		return Application.platform == RuntimePlatform.Android;
	}

	public static string GetExpansionFilePath(){
		return expansionFolder;
	}

	/// <summary>The main expansion file's path when it is in the folder, else null.</summary>
	public static string GetMainOBBPath(string expansionFilePath){
		string path = Path.Combine(expansionFilePath, mainFileName);
		return File.Exists(path) ? path : null;
	}

	/// <summary>The download: puts the main expansion file into the expansion folder.</summary>
	public static void FetchOBB(){
		Directory.CreateDirectory(expansionFolder);
		File.WriteAllText(Path.Combine(expansionFolder, mainFileName), "expansion data");
	}
}
