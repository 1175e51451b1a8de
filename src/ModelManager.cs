/*
 * Indexes the transforms assigned in GameModels by object name at Awake, so GetModel can find them
 * through the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelManager : MonoBehaviour
{
	public static ModelManager Instance;
	public Transform[] GameModels;
	
	protected Dictionary<string,int> modelDict = new Dictionary<string, int>();

	void Awake()
	{
		Instance = this;
		
		for (int i = 0; i < GameModels.Length; ++i) 
		{
			if(GameModels[i] != null)
			{
				// The first entry with a given name wins; later entries are logged and cannot be
				// reached by name.
				if(!modelDict.ContainsKey(GameModels[i].name))
				{
					modelDict.Add(GameModels[i].name,i);
				}
				else
				{
					Debug.LogError("Duplicate model: " + GameModels[i].name+" @"+i);
				}
			}
			
		}
	}

	public Transform GetModel(string name)
	{
		Transform model = null;

		if(modelDict.ContainsKey(name))
		{					
			model = GameModels[modelDict[name]];
		}
		else
		{
			// After logging, the method returns null, so callers must check the result.
			Debug.LogError("Model not added to the ModelManager prefab: " + name);
		}
		
		return model;
	}

}
