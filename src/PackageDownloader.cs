/*
 * Drives a package download dialog. Start wires the start and retry buttons, resets the counters,
 * records the start time and starts downloadCoroutine. The record of downloaded packages lives in
 * pack_dict.txt under persistentDataPath: getLocalData reads it and updateLocalData rewrites it.
 * checkEnd(0) reports statistics, fires onFinish and closes the dialog. Any other result counts a
 * failure and shows the retry button, which restarts the coroutine.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public partial class PackageDownloader : MonoBehaviour
{
	public delegate void on_Finish(int res);
	public event on_Finish onFinish;

	[SerializeField] XUIButton m_StartBtn;
	[SerializeField] XUIButton m_RetryBtn;
	[SerializeField] NGUISlider m_ProgressBar;
	[SerializeField] NGUILabel m_StatusText;
	
	public int fileNum;
	public int downloadNum;
	int processNum;
	int failedNum;

	float timeStart;
	WWW wwwFile;
	Dictionary<string, int> downloadedPackage = new Dictionary<string, int>();	// key: file name, value: file version number.
	bool startDownload = false;

	void Start()
	{
		m_StartBtn.AddClickDelegate(startDelegate);
		m_RetryBtn.AddClickDelegate(retryDelegate);
		processNum = 0;
		failedNum = 0;
		timeStart = Time.realtimeSinceStartup;
		StartCoroutine(downloadCoroutine());
	}

	void OnDisable()
	{
		// Subscribers are dropped each time the component is disabled, so they must subscribe
		// again after it is re-enabled.
		onFinish = null;
	}
	
	void getLocalData()
	{
		downloadedPackage.Clear();
		
		string _file = string.Format("{0}/{1}", Application.persistentDataPath, "pack_dict.txt");
		if (File.Exists(_file))
		{
			// The first line holds a count N, followed by up to N lines of "name\tversion". For
			// example, "2", "a.pak\t3", "b.pak\t5" gives two entries. Empty lines still count
			// toward N, and a repeated name throws at Add.
			TextReader reader = new StreamReader(_file);
			string line = reader.ReadLine();
			int nNum = 0;
			
			if (int.TryParse(line, out nNum))
			{
				for (int i = 0; i < nNum; i++)
				{
					line = reader.ReadLine();
					if (!string.IsNullOrEmpty(line))
					{
						string[] _str = line.Split(new char[]{'\t'});
						downloadedPackage.Add(_str[0], int.Parse(_str[1]));
					}
				}
			}
			
			reader.Close();
		}
	}
	
	void updateLocalData()
	{
		string _file = string.Format("{0}/{1}", Application.persistentDataPath, "pack_dict.txt");
		if (File.Exists(_file))
		{
			// The old file is deleted, then rewritten in UTF-8 in the same format getLocalData
			// reads: the count first, then one tab-separated line per entry.
			File.Delete(_file);
		}
		
		if (downloadedPackage != null)
		{
			TextWriter writer = new StreamWriter(_file,false,System.Text.Encoding.UTF8);
			if(writer!=null)
			{
				writer.WriteLine(downloadedPackage.Count);
				
				foreach (KeyValuePair<string, int> kv in downloadedPackage)
				{
					writer.WriteLine(kv.Key + "\t" + kv.Value);
				}
			}
			writer.Flush();
			writer.Close();
			
		}
	}

	void checkEnd(int res)
	{
		if (res == 0)
		{
			// Statistics are posted only if something was processed or failed: the failure count,
			// the processed count and the elapsed seconds since Start.
			if (processNum > 0 || failedNum > 0)
			{
				ChargeManager.Instance.PostMessage("load_package", new object[]{failedNum, processNum, Time.realtimeSinceStartup - timeStart});
			}
			
			if (onFinish != null)
			{
				onFinish(res);
			}
			PanelManagerCtrl.DestroyDialog(gameObject.name);
		}
		else
		{
			// A failure does not call onFinish and leaves the dialog open; the retry button is the
			// way forward.
			failedNum++;
			m_StatusText.text = StringLoc.Loc("tPackageDownloadError");
			m_RetryBtn.gameObject.SetActive(true);
			m_ProgressBar.gameObject.SetActive(false);
		}
	}

	void startDelegate(GameObject obj)
	{
		startDownload = true;
	}
	
	void retryDelegate(GameObject obj)
	{
		m_RetryBtn.gameObject.SetActive(false);
		StartCoroutine(downloadCoroutine());
	}
}
