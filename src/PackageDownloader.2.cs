using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class PackageDownloader
{
	/// <summary>
	/// Downloads every package of the "pack_list" resource that is newer than the copy recorded in
	/// pack_dict.txt, once the player presses Start, into the persistent data folder. The list has
	/// the pack_dict layout with a third column: a count line, then name, version and URL
	/// separated by tabs. With no list, or nothing newer, it finishes at once. A failed download
	/// stops the run and offers a retry, which skips the packages already fetched.
	/// </summary>
	IEnumerator downloadCoroutine()
	{
		getLocalData();
		List<string[]> packages = new List<string[]>();
		TextAsset list = Resources.Load("pack_list", typeof(TextAsset)) as TextAsset;
		if (list != null)
		{
			string[] lines = list.text.Split(new char[]{'\n', '\r'}, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 1; i < lines.Length; i++)
			{
				string[] package = lines[i].Split('\t');
				int have;
				if (!downloadedPackage.TryGetValue(package[0], out have) || have < int.Parse(package[1]))
				{
					packages.Add(package);
				}
			}
		}
		fileNum = packages.Count;
		downloadNum = 0;
		m_ProgressBar.gameObject.SetActive(true);
		m_ProgressBar.sliderValue = 0;
		if (fileNum > 0 && !startDownload)
		{
			m_StatusText.text = string.Format("0/{0}", fileNum);
			m_StartBtn.gameObject.SetActive(true);
			while (!startDownload)
			{
				yield return null;
			}
			m_StartBtn.gameObject.SetActive(false);
		}
		foreach (string[] package in packages)
		{
			wwwFile = new WWW(package[2]);
			yield return wwwFile;
			if (!string.IsNullOrEmpty(wwwFile.error))
			{
				checkEnd(1);
				yield break;
			}
			File.WriteAllBytes(Path.Combine(Application.persistentDataPath, package[0]), wwwFile.bytes);
			downloadedPackage[package[0]] = int.Parse(package[1]);
			updateLocalData();
			downloadNum++;
			processNum++;
			m_ProgressBar.sliderValue = (float)downloadNum / fileNum;
			m_StatusText.text = string.Format("{0}/{1}", downloadNum, fileNum);
		}
		checkEnd(0);
	}
}
