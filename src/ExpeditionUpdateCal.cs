/*
 * Holds a routine that counts finished personal expedition tasks in PlayerInfomation's task map,
 * returning early when no task data exists; Start and Update are empty.
 */
using UnityEngine;

public class ExpeditionUpdateCal : MonoBehaviour
{

	#region MonoBehaviour methods

	private void Start()
	{

	}

	private void Update()
	{

	}
	#endregion
	#region Private methods

	private void UpdateExpeditionTaskState()
	{
		if (PlayerInfomation.Instance.ExpeditionTaskData == null)
		{
			return;
		}
		int FinishedExpeditionNum = 0;
		foreach (var v in PlayerInfomation.Instance.ExpeditionTaskData.taskMap)
		{
			SExpeditionTask task = v.Value;
			if (PlayerInfoDataTool.IsFinishedExpedition(task))
			{
				FinishedExpeditionNum ++;
			}
		}
	}

	#endregion
}
