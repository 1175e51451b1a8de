/*
 * Loads Unity asset bundles for textures, models, maps, sounds, animations and VFX, caches them by
 * reference count, and also reads text tables. Each load coroutine follows the same path.
 * LoadBundle fetches a bundle or reuses a cached one and takes one reference. The caller pulls an
 * asset out of it and applies it to a scene object. LoadDone then clears the in-flight mark and
 * gives that reference back. ReleaseBundle starts DrainPool when a count falls below one, and
 * LoadBundle waits while a drain runs; all coroutines run on the single Instance set in Awake.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LogicModule;
using UnityEngine;

/// <summary>
///     	Manage all game resouces.
/// </summary>
public class ResourceManager : MonoBehaviour
{
	#region Public Fields & Properties

	/// <summary>
	/// Bundle category. Together with the name it forms the cache key, and GetFileName maps it to a
	/// file suffix.
	/// </summary>
	public enum ResType
	{
        eTexture = 0,
		eModel,
		eMap,
		eVFX,
		eMusic,
		eSFX,
		eSFXVoice,
		eSFXSkill,
        eTexturePNG,
		eAnimation,
		eCount,
	};
	
	/// <summary>
	/// Texture quality tier picked by DetectResolution. eCount doubles as the not-yet-detected
	/// marker that GetResolution checks.
	/// </summary>
	public enum Resolution
	{
        eVHD = 0,
        eHD = 1,
		eSD = 2,
		eCount,
	}
	
	// Instance:
	public static ResourceManager Instance = null;
	/// <summary>
	/// Placeholder texture assigned to a target while its real texture is still loading.
	/// </summary>
	public Texture loadingTexture;
	/// <summary>
	/// Chooses between the asset-bundle paths and the fallback paths in every load coroutine; Awake
	/// sets it to true.
	/// </summary>
	private bool useBundels;
	// Resolution:
	private static ResourceManager.Resolution resolution = ResourceManager.Resolution.eCount;
	/// <summary>
	/// Asset-name suffix per Resolution value, indexed by the enum's integer value.
	/// </summary>
	private static readonly string[] resolutions = { ".HD", ".HD", ".HD" };
    /// <summary>
    /// Divisor applied to the rounded PNG texture size, indexed by Resolution: eVHD keeps the full
    /// size, eHD halves it, eSD quarters it.
    /// </summary>
    private static readonly int[] resolutionsMax = {1, 2, 4 };
	
	// All loaded bundels:
	public struct BundleKey
	{
		/// <summary>
		/// Bundle name without suffix or path. GetFileName builds the file name from it and the
		/// type.
		/// </summary>
		public string name;
		public ResourceManager.ResType type;
		public BundleKey(string _name, ResourceManager.ResType _type)
		{
			name = _name;
			type = _type;
		}
	}
	/// <summary>
	/// Cached entry for one bundle: the AssetBundle, or for eTexturePNG a decoded texture. size is
	/// the downloaded byte count and refCount is the number of holders.
	/// </summary>
	public struct BundleResouce
	{
		public AssetBundle bundle;
        public Texture2D texture;
		public int size;
		public int refCount;
	}
	
	#endregion Public Fields & Properties
	
	#region MonoBehaviours Lifecycle
	
	/// <summary>
	/// Publishes this component as the shared Instance, because every static entry point starts its
	/// coroutine on it.
	/// </summary>
	private void Awake()
	{
		Instance = this;
		useBundels = true;
	}
	
	private void OnDestroy()
	{
		Instance = null;
	}
	
	#endregion MonoBehaviours Lifecycle
	
	#region Static Methods & Fields
	
	// Bundles:
	private static Dictionary<ResourceManager.BundleKey, ResourceManager.BundleResouce> dlBundles = new Dictionary<ResourceManager.BundleKey, ResourceManager.BundleResouce>();
	// Api:
	private bool accLoading;
	/// <summary>
	/// Loads a map scene from its bundle. It waits for the frame to end, fully drains unreferenced
	/// bundles (cache size 0), then loads the map bundle. The scene it opens is named lName +
	/// ".copy", so the bundle must contain a scene of that name.
	/// </summary>
	public static IEnumerator LoadLevel(string lName, bool additive)
	{
		yield return new WaitForEndOfFrame();
		yield return Instance.StartCoroutine(DrainPool(0));
		yield return Instance.StartCoroutine(LoadBundle(lName, ResourceManager.ResType.eMap));
		
		AsyncOperation asyc = null;
		
		if(additive)
		{
			asyc = Application.LoadLevelAdditiveAsync(lName + ".copy");
		}else
		{
			asyc = Application.LoadLevelAsync(lName + ".copy");
		}
		
		while(!asyc.isDone)
		{
			yield return null;
		}
		
		// The map's reference is attached to the battle controller when one exists, otherwise to
		// the Camera component on the object named "Main Camera".
		if(MainGameUnity.instance != null)
		{	// in main scene battle map
			MainGameUnity.instance.AddRef(lName, ResType.eMap);
		}
		else
		{	// in story map
			GameObject.Find("Main Camera").GetComponent<Camera>().AddRef(lName, ResType.eMap);
		}
		
		// Returns the reference LoadBundle took for the map; anything else keeping the map bundle
		// alive must hold its own count.
		LoadDone(new BundleKey(lName,ResType.eMap));
	}

    /// <summary>
    /// Both coroutines start in the same frame. DrainPool runs at the end of this frame, while the
    /// switch to "EmptyScene" happens one second later.
    /// </summary>
    public static void UnloadLevel()
    {
        Instance.StartCoroutine(unloadCoroutine());
        Instance.StartCoroutine(DrainPool(0));
    }

    private static IEnumerator unloadCoroutine()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel("EmptyScene");
    }
	
	/// <summary>
	/// Waits two seconds plus a frame end, then fully drains unreferenced bundles.
	/// </summary>
	private static IEnumerator WaitAndDrain()
	{
		yield return new WaitForSeconds(2);
		yield return new WaitForEndOfFrame();
		Instance.StartCoroutine(DrainPool(0));
	}
	
	/// <summary>
	/// Load the UI's texture.
	/// </summary>
	/// <param name="_object">UI object</param>
	/// <param name="bundlename">Texture bundle name</param>
	public static void LoadTexture(NGUITexture _object, string bundlename)
	{
		Instance.StartCoroutine(Instance.LoadTextureCoroutine(_object, bundlename, false));
	}
	
	public static void LoadTexture(NGUITexture _object, string bundlename, bool async)
	{
		Instance.StartCoroutine(Instance.LoadTextureCoroutine(_object, bundlename, async));
	}
	
	/// <summary>
	/// Let the model load to a render's main texture.
	/// </summary>
	/// <param name="_object">Render.</param>
	/// <param name="bundlename">Texture bundle name.</param>
	public static void LoadTexture(MeshRenderer _object, string bundlename)
	{
		Instance.StartCoroutine(Instance.LoadTextureCoroutine(_object, bundlename));
	}


	/// <summary>
	/// Loads an NGUI texture. While bundles are on, it shows the placeholder and then polls once
	/// per frame until ShouldBeLoad reports the object near the screen. If the object is destroyed
	/// first, it stops before LoadBundle, so no reference is taken and no LoadDone is needed.
	/// </summary>
	private IEnumerator LoadTextureCoroutine(NGUITexture _object, string bundlename, bool async)
	{
        if (useBundels)
        {
            if (_object != null)
            {
                _object.mainTexture = loadingTexture;
            }
            if (async) yield return null;
			
			do
			{
				yield return null;
				if(_object == null || _object.gameObject == null)
				{
					yield break;	// skip unneed loading
				}
			}while( !ShouldBeLoad(_object.gameObject) );
			
            // In async mode LoadBundle also waits while three or more loads are already in flight.
            yield return StartCoroutine(LoadBundle(bundlename, ResType.eTexture, async));
			
            BundleKey bk = new BundleKey(bundlename, ResType.eTexture);
            if (_object != null && dlBundles.ContainsKey(bk))
            {
				// Bundles under 25000 downloaded bytes are read synchronously; larger ones go
				// through LoadAsync and wait frame by frame.
				if(dlBundles[bk].size < 25000) // don't load o load too large file
				{
                    // The texture is only replaced if mainTexture is still non-null, so a target
                    // whose texture was cleared meanwhile keeps it cleared.
                    if (_object != null && _object.mainTexture != null)
                    {
                        // The asset name inside the bundle is the bundle name plus the resolution
                        // suffix, e.g. "hero01" becomes "hero01.HD".
                        _object.mainTexture = dlBundles[bk].bundle.Load(bundlename+GetResolution(), typeof(Texture)) as Texture;
                        _object.AddRef(bundlename, ResType.eTexture);
                    }
				}
				else
				{
					AssetBundleRequest request = null;
					request = dlBundles[bk].bundle.LoadAsync(bundlename + GetResolution(), typeof(Texture));
					
					while(request != null && !request.isDone)
					{
						yield return null;
					}
					if (_object != null && _object.mainTexture != null && request != null && request.asset != null)
					{
						_object.mainTexture = request.asset as Texture;
						_object.AddRef(bundlename, ResType.eTexture);
					}
					yield return new WaitForEndOfFrame();
				}
            
            }
            else
            {
                LogManager.Log_Warn("load texture failed! :" + bundlename);
            }
            // Called on success and failure alike, because the key stays in loadingBundle until
            // LoadDone. Other loads of the same key would otherwise wait forever.
            LoadDone(bk);
        }
        else
        {
			yield return new WaitForEndOfFrame();

            if (_object != null)
            {
                _object.mainTexture = loadingTexture;
            }
			
			if (async) yield return null;

			
			// Fallback path: the texture is decoded from a loose PNG file located by GetFileName
			// instead of an asset bundle.
			yield return StartCoroutine(LoadBundle(bundlename, ResType.eTexturePNG, async));
            BundleKey bk = new BundleKey(bundlename, ResType.eTexturePNG);
            if (_object != null && dlBundles.ContainsKey(bk))
            {
                _object.mainTexture = dlBundles[bk].texture;
                _object.AddRef(bundlename, ResType.eTexturePNG);
            }
            else
            {
                LogManager.Log_Warn("load texture failed! :" + bundlename);
            }
            LoadDone(bk);
        }
        yield return null;
	}
	
	/// <summary>
	/// Loads a loose PNG through LoadBundle with eTexturePNG and assigns the decoded texture that
	/// is cached in dlBundles.
	/// </summary>
	private IEnumerator LoadTextureCoroutinePNG(NGUITexture _object, string bundlename, bool async)
	{
        if (useBundels)
        {
            _object.mainTexture = loadingTexture;
            if (async) yield return null;
            yield return StartCoroutine(LoadBundle(bundlename, ResType.eTexturePNG, async));
            BundleKey bk = new BundleKey(bundlename, ResType.eTexturePNG);
            if (_object != null && dlBundles.ContainsKey(bk))
            {
                _object.mainTexture = dlBundles[bk].texture;
                _object.AddRef(bundlename, ResType.eTexturePNG);
                Debug.LogWarning("tex: " + bundlename + " " + _object.mainTexture.width);
            }
            else
            {
                LogManager.Log_Warn("load texture failed! :" + bundlename);
            }
            LoadDone(bk);
        }
        else
        {
            yield return new WaitForEndOfFrame();
        }
        yield return null;
	}
	
	/// <summary>
	/// Sets the texture on the renderer's shared material, so every renderer using that material
	/// shows the placeholder and then the result.
	/// </summary>
	private IEnumerator LoadTextureCoroutine(MeshRenderer _object, string bundlename)
	{
		_object.sharedMaterial.mainTexture = loadingTexture;
		yield return null;
		yield return StartCoroutine(LoadBundle(bundlename, ResType.eTexture));
		BundleKey bk = new BundleKey(bundlename, ResType.eTexture);
		if (dlBundles.ContainsKey(bk))
		{
			// The asset is always loaded asynchronously here, whatever the bundle size, and the
			// coroutine yields each frame until it is done.
			AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundlename + GetResolution(), typeof(Texture));
			while(!request.isDone)
			{
				yield return null;
			}
			if (_object != null)
			{
				
				_object.sharedMaterial.mainTexture = request.asset as Texture;
				if(_object.sharedMaterial.mainTexture == null)
				{
					Debug.LogError("Load texture failed: " + bundlename);
				}
				_object.AddRef(bundlename, ResType.eTexture);
			}
		}
		else
		{
			LogManager.Log_Warn("load texture failed! :" + bundlename);
		}
		yield return new WaitForEndOfFrame();
		// Runs after the end-of-frame wait, so the reference is held until the texture has been
		// applied.
		LoadDone(bk);
		yield return null;
	}
	
	/// <summary>
	/// Load the model.
	/// </summary>
	/// <param name="modelID">Model ID</param>
	/// <param name="agent">AgentUnity</param>
	public static void LoadModel(int modelID, AgentUnity agent)
    {
        Instance.StartCoroutine(Instance.LoadModelCoroutine(modelID,agent));
    }

	
	/// <summary>
	/// Loads a model from the ModelData entry for modelID. An empty bundle name stops it before any
	/// bundle is touched. The prefab inside the bundle is named bundleName + ".copy". Any exception
	/// from LoadAsync is logged and leaves request null, which skips instantiation.
	/// </summary>
	protected IEnumerator LoadModelCoroutine(int modelID, AgentUnity agent)
	{
		ModelData data = DataManager.Instance.ModelData[modelID];
		string bundleName = data.BundleName;
		// Check model bundle name:
		if(string.IsNullOrEmpty(bundleName))
		{
			LogManager.Log_Warn("load model failed! Bundle name is empty!");
			yield break;
		}
		
		yield return null;
		Transform model = null;
        if (useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, ResType.eModel));
			BundleKey bk = new BundleKey(bundleName, ResType.eModel);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = null;
				try
        		{
					if(dlBundles[bk].bundle != null)
					    request = dlBundles[bk].bundle.LoadAsync(bundleName + ".copy", typeof(GameObject));
		        }
		        catch
		        {
			        LogManager.Log_Warn("load model async failed! bundlename: " + bundleName);
		        }
				if(request != null)
				{
					while(!request.isDone)
					{
						yield return null;
					}
					if(agent != null && request.asset != null)
					{
						model = (request.asset as GameObject).transform;
						agent.AddRef(bundleName, ResType.eModel);
					}
					request = null;
				}
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
        }
        else
        {
            // Without bundles the model prefab comes directly from ModelManager by bundle name.
            model = ModelManager.Instance.GetModel(bundleName);
        }
		
		// Instantiate and Load animations:
		if(model != null && agent != null)
		{
			// The clone is placed 10000 units up. Animation groups are added public first, then
			// personal, before the agent receives the model through SetModel.
			model = Instantiate(model) as Transform;
			model.localPosition = Vector3.up * 10000;

			yield return StartCoroutine(LoadAnimationCoroutine(data.PublicGroup, model.gameObject));
			yield return StartCoroutine(LoadAnimationCoroutine(data.PersonalGroup, model.gameObject));
			if(agent != null)
				 agent.SetModel(model);
		}else
		{
			LogManager.Log_Warn("load model failed! :" + bundleName);
		}
	}

    /// <summary>
    /// Load model for battle model.
    /// </summary>
	/// <param name="_modelID"></param>
	/// <param name="agent"></param>
	public static void LoadModelInMain(int _modelID,ModelUI agent)
	{
		Instance.StartCoroutine(Instance.LoadModelCoroutineInMain(_modelID,agent));
	}

	
	/// <summary>
	/// Same load as LoadModelCoroutine, for UI models. After instantiation it moves every renderer
	/// onto the agent's layer and swaps shaders, then hands the model to InitModel.
	/// </summary>
	protected IEnumerator LoadModelCoroutineInMain(int _modelID, ModelUI agent)
	{
		ModelData data = DataManager.Instance.ModelData[_modelID];
		string bundleName = data.BundleName;
		// Check model bundle name:
		if(string.IsNullOrEmpty(bundleName))
		{
			LogManager.Log_Warn("load model failed! Bundle name is empty!");
			yield break;
		}
		
		yield return null;
		Transform model = null;
		if(useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, ResType.eModel));
			BundleKey bk = new BundleKey(bundleName, ResType.eModel);
		
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = null;
				try
        		{
					if(dlBundles[bk].bundle != null)
					    request = dlBundles[bk].bundle.LoadAsync(bundleName + ".copy", typeof(GameObject));
				}
				catch
				{
			        LogManager.Log_Warn("load model async failed! bundlename: " + bundleName);
				}
				while(!request.isDone)
				{
					yield return null;
				}
				if(agent != null && request.asset != null)
				{
					model = (request.asset as GameObject).transform;
					agent.AddRef(bundleName, ResType.eModel);
				}
				request = null;
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk); 
		}
		
		// Instantiate and Load animations:
		if(model != null && agent != null)
		{
			model = Instantiate(model) as Transform;
			model.localPosition = Vector3.up * 10000;
			Renderer[] rens = model.GetComponentsInChildren<Renderer>();
			foreach (Renderer ren in rens)
			{
				ren.gameObject.layer = agent.transform.gameObject.layer;
                // Particle renderers keep their materials; only their layer is changed above.
                if (ren is ParticleRenderer)
                {
                    continue;
                }

				if(ren.renderer!=null)
				{
					for(int j=0;j<ren.renderer.materials.Length;j++)
					{
                        // Any material not on one of the three listed shaders is switched to
                        // "Self-Illumin/CutOut2Sided". Materials on a listed shader get the same
                        // shader re-fetched by name through Shader.Find, when it is found.
                        if (ren.renderer.materials[j].shader.name != "Self-Illumin/Transparent" && ren.renderer.materials[j].shader.name != "Particles/AlphaBlend_SwiftPan"&&ren.renderer.materials[j].shader.name!="Self-Illumin/Diffuse" )
						{
							ren.renderer.materials[j].shader = Shader.Find("Self-Illumin/CutOut2Sided");
						}
                        else if (Shader.Find(ren.renderer.materials[j].shader.name) != null)
                        {
                            ren.renderer.materials[j].shader = Shader.Find(ren.renderer.materials[j].shader.name);
                        }
					}
				}
				
			}
				model.gameObject.layer = agent.transform.gameObject.layer;
			if(model != null)
			yield return StartCoroutine(LoadAnimationCoroutine(data.PublicGroup, model.gameObject));
			if(model != null)
			yield return StartCoroutine(LoadAnimationCoroutine(data.PersonalGroup, model.gameObject));
			if(agent != null)
				agent.InitModel(model);
		}else
		{
			LogManager.Log_Warn("load model failed! :" + bundleName);
		}
	}
	
	private static void LoadModel(string modelName)
	{
		Instance.StartCoroutine(Instance.LoadModelCoroutine(modelName, null, Vector3.one * 10000));
	}
	public static void LoadModel(string modelName, Transform holder)
	{
		Instance.StartCoroutine(Instance.LoadModelCoroutine(modelName, @holder, Vector3.zero));
	}
	
	/// <summary>
	/// Loads a model prefab by bundle name. With a holder, the clone is parented under it at the
	/// given local offset with unit scale. With a null holder only the bundle and asset load
	/// happen, as used for warm-up in WarmUpFX.
	/// </summary>
	protected IEnumerator LoadModelCoroutine(string modelName, Transform holder, Vector3 offset)
	{
		// Check model bundle name:
		if(string.IsNullOrEmpty(modelName))
		{
			LogManager.Log_Warn("load model failed! Bundle name is empty!");
			yield break;
		}
		
		yield return null;
		Transform model = null;
        if (useBundels)
		{
			yield return StartCoroutine(LoadBundle(modelName, ResType.eModel));
			BundleKey bk = new BundleKey(modelName, ResType.eModel);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(modelName + ".copy", typeof(GameObject));
				while(!request.isDone)
				{
					yield return null;
				}
                if(holder != null)
                {
					model = (Instantiate(request.asset, holder.position, holder.rotation) as GameObject).transform;
	
					model.parent = holder;
					model.localPosition = offset;
					model.localScale = Vector3.one;
					
					holder.AddRef(modelName, ResType.eModel);
                }

				request = null;
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
        }
	}
	
	/// <summary>
	/// Load the agent's sfx depends on sfxType.
	/// </summary>
	/// <param name="agent">Agent.</param>
	/// <param name="sfxType">Sfx type.</param>
	public static void LoadSFX(AgentUnity agent, ResType sfxType)
	{
		// Only voice and general SFX types are handled; any other type returns without loading.
		if( sfxType != ResType.eSFXVoice && sfxType != ResType.eSFX)
		{
			return;
		}
		
		Instance.StartCoroutine(Instance.LoadSFXRoutine(agent, sfxType));
    }
	
	/// <summary>
	/// Loads the skill's sound effect.
	/// </summary>
	/// <param name="skillID">Skill ID.</param>
	/// <param name="agent">Agent.</param>
	public static void LoadSFXSkill(int skillID, AgentUnity agent)
	{
		Instance.StartCoroutine(Instance.LoadSFXSkillRoutine(skillID, agent));
	}
	
	/// <summary>
	/// Loads an agent's sound set. The bundle name comes from the model client data of the agent's
	/// card: the voice bundle for eSFXVoice, otherwise the weapon sound bundle. Fake agents are
	/// skipped.
	/// </summary>
	protected IEnumerator LoadSFXRoutine(AgentUnity agent, ResourceManager.ResType sfxType)
	{
		GameObject soundSet = null;
		if(agent.IsFake)
			yield break;
		ModelClientData data = DataManager.Instance.ModelClientData[DataManager.Instance.CardData[agent.Agent.cardId].ModelID];
		string bundleName = sfxType == ResType.eSFXVoice ? data.VOSoundBundle : data.WeaponSoundBundle;
        if (useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, sfxType));
			BundleKey bk = new BundleKey(bundleName, sfxType);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundleName, typeof(GameObject));
				while(!request.isDone)
				{
					yield return null;
				}
				if(agent != null)
				{
					soundSet = Instantiate(request.asset, agent.transform.position, agent.transform.rotation) as GameObject;
					agent.transform.AddRef(bundleName, sfxType);
				}else
				{
					// If the agent is gone, the reference is returned at once and nothing is
					// instantiated.
					LoadDone(bk);
					yield break;
				}
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
        }
        
		if(agent != null && soundSet != null)
		{
			// type for voice
			soundSet.name = sfxType == ResType.eSFXVoice ? "voSound" : "sound";
			soundSet.transform.parent = agent.transform;
			
				agent.VOSound = soundSet.GetComponent<SoundSet>();
		}else if(soundSet != null)
		{
			// A sound set instantiated for an agent that no longer exists is destroyed here.
			Destroy(soundSet);
			soundSet = null;
		}
	}
	
	/// <summary>
	/// Skill sounds are bundled by skill ID, so skill 1203 loads "1203_sfx.assetBundles". The clone
	/// is spawned at 10000 on each axis, then parented to the agent at local zero and stored in
	/// SkillSound under the ID.
	/// </summary>
	protected IEnumerator LoadSFXSkillRoutine(int sID, AgentUnity agent)
	{
		GameObject soundSet = null;
		string bundleName = sID.ToString();
		Debug.Log("Skill SFX: " + sID);
        if (useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, ResType.eSFXSkill));
			BundleKey bk = new BundleKey(bundleName, ResType.eSFXSkill);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundleName, typeof(GameObject));
				while(!request.isDone)
				{
					yield return null;
				}
				
				soundSet = Instantiate(request.asset, Vector3.one * 10000, Quaternion.identity) as GameObject;
				if(soundSet != null)
				{
					soundSet.transform.parent = agent.transform;
					soundSet.transform.localPosition = Vector3.zero;
					agent.SkillSound[sID] = soundSet.GetComponent<SoundSet>();
					agent.AddRef(bundleName, ResType.eSFXSkill);
				}
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
        }
	}

	#endregion Static Methods & Fields
	#region Music

	public static void LoadMusic(string bundleName)
	{
		Instance.StartCoroutine(Instance.LoadMusicCoroutine(bundleName));
	}

	/// <summary>
	/// Requests the clip named like the bundle as an AudioClip, then returns the load reference.
	/// The bundle stays cached until a drain finds its count below one.
	/// </summary>
	protected IEnumerator LoadMusicCoroutine(string bundleName)
	{
		if(useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, ResType.eMusic));
			BundleKey bk = new BundleKey(bundleName, ResType.eMusic);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundleName, typeof(AudioClip));
				while(!request.isDone)
				{
					yield return null;
				}
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
		}
	}
	
	#endregion
	#region Animation
	
	public static void LoadAnimation(string bundleName, GameObject obj)
	{
		Instance.StartCoroutine(Instance.LoadAnimationCoroutine(bundleName, obj));
	}
	
	/// <summary>
	/// Loads an animation-group prefab named like the bundle and adds each non-null clip to obj's
	/// Animation component under the clip's own name. Nothing is instantiated when obj has no
	/// Animation component.
	/// </summary>
	protected IEnumerator LoadAnimationCoroutine(string bundleName, GameObject obj)
	{
		if(useBundels)
		{
			yield return StartCoroutine(LoadBundle(bundleName, ResType.eAnimation));
			BundleKey bk = new BundleKey(bundleName, ResType.eAnimation);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundleName, typeof(GameObject));
				while(!request.isDone)
				{
					yield return null;
				}
				
				if(obj != null && obj.animation != null)
				{
					GameObject go = Instantiate(request.asset, obj.transform.position,
						                            obj.transform.rotation) as GameObject;
					go.transform.parent = obj.transform;
					go.name = bundleName; // !!! must rename !!!
					obj.transform.AddRef(bundleName, ResType.eAnimation);
					
					AnimationGroup AnimGroup = go.GetComponent<AnimationGroup>();
					
					// Clips are added one by one, so a later group loaded onto the same object
					// adds its clips after those already present.
					for(int i = 0; i < AnimGroup.clips.Length; i++)
					{
						if(AnimGroup.clips[i] != null)
						{
							obj.animation.AddClip(AnimGroup.clips[i], AnimGroup.clips[i].name);
						}
					}
				}
				request = null;
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
		}
	}
	
	#endregion Animation
	
	#region VFXs
	
	/// <summary>
	/// Loads the VFX.
	/// </summary>
	/// <returns></returns>
	public IEnumerator LoadVFX()
    {
		if(useBundels)
		{
			string bundlename = "VFXResources";
			yield return StartCoroutine(LoadBundle(bundlename, ResType.eVFX));
			BundleKey bk = new BundleKey(bundlename, ResType.eVFX);
			if (dlBundles.ContainsKey(bk))
			{
				AssetBundleRequest request = dlBundles[bk].bundle.LoadAsync(bundlename, typeof(GameObject));
				while(!request.isDone)
				{
					yield return null;
				}

				Transform t = (Instantiate(request.asset) as GameObject).transform;
				t.AddRef(bundlename, ResType.eVFX);
			}
			else
			{
				LogManager.Log_Warn("load vfx failed! :" + bundlename);
			}
			yield return new WaitForEndOfFrame();
			LoadDone(bk);
		}
	}
	
	/// <summary>
	/// Adds the SkillVFXs in scene for optimization.
	/// </summary>
	/// <returns></returns>
	public static IEnumerator WarmUpFX()
	{
		// Pre-instantiates skill VFX and preloads monster models before a battle. It only does
		// this when a battle controller exists, and it spreads the work over frames. At the end it
		// waits up to 20 seconds of real time for loadingBundle to empty.
		List<int> sks = new List<int>();
		List<int> mons = new List<int>();
		
		if(MainGameUnity.instance != null)		// only in battle
		{
			foreach(KeyValuePair<int, AgentUnity> ag in MainGameUnity.instance.agentDict)
			{
				// Passive skills are only collected for agents that have at least one active
				// skill. Both lists hold each ID once.
				if(ag.Value.Agent.skill.Count > 0)
				{
					foreach(GameSkill skills in ag.Value.Agent.skill)
					{
						if(!sks.Contains(skills.skillId))
						{
							sks.Add( skills.skillId);
						}
					}
					foreach(PassiveSkill skills in ag.Value.Agent.passiveSkill)
					{
						if(!sks.Contains(skills.skillId))
						{
							sks.Add( skills.skillId);
						}
					}
				}
			}
			// add stage desc:
			int mapID = MainGameUnity.instance.game.mapID;
			if(mapID > 0 && DataManager.Instance.BattleData.ContainsKey(mapID))
			{
				// Each wave's monster values are used as ModelData keys to find the models to
				// preload.
				foreach(int wave in DataManager.Instance.BattleData[mapID].Waves)
				{
					BattleWaveData data = DataManager.Instance.BattleWaveData[wave];
					foreach(KeyValuePair<int, int> mid in data.Monsters)
					{	// monster can be same:
						if(!mons.Contains(mid.Value))
						{
							mons.Add(mid.Value);
						}
					}
				}
			}
			// load VFXs:
			foreach(int mID in sks)
			{
				foreach (VFXManager.SkillVFX skVFX in VFXManager.Instance.skillVFX)
	        	{
	            	// Integer division maps a skill ID to its VFX entry, e.g. skill 12030 matches
	            	// a skillID of 12. The break stops at the first matching entry.
	            	if (skVFX.skillID == mID/1000)
	            	{
						// Every warm-up prefab is spawned at 100000 on each axis with no rotation.
						Vector3 pos = Vector3.one * 100000;
						Quaternion rot = Quaternion.identity;
		                if (skVFX.attackVFX.Length > 0)
		                {
		                    foreach (VFXManager.sVFX vfx in skVFX.attackVFX)
		                    {
                                if (vfx.vfxPrefab != null)
                                {
			                        Instantiate(vfx.vfxPrefab, pos, rot);
                                }
		                    }
		                }
		                
		                if (skVFX.impactVFX.Length > 0)
		                {
		                    foreach (VFXManager.sVFX vfx in skVFX.impactVFX)
		                    {
                                if (vfx.vfxPrefab != null)
                                {
			                        Instantiate(vfx.vfxPrefab, pos, rot);
                                }
		                    }
		                }
		                
		                if (skVFX.bulletVFX != null)
		                {
		                    foreach (VFXManager.sVFX vfx in skVFX.bulletVFX.attackVFX)
		                    {
                                if (vfx.vfxPrefab != null)
                                {
						            Instantiate(vfx.vfxPrefab, pos, rot);
                                }
                            }
		                    foreach (VFXManager.sVFX vfx in skVFX.bulletVFX.impactVFX)
		                    {
                                if (vfx.vfxPrefab != null)
                                {
						            Instantiate(vfx.vfxPrefab, pos, rot);
                                }
                            }
		                }
						
						break;
	            	}
				}
				// One frame per skill ID keeps instantiation from piling into a single frame.
				yield return null;
			}
			// load monsters:
			foreach(int mID in mons)
			{
				if(DataManager.Instance.ModelData.ContainsKey(mID) && DataManager.Instance.ModelData.ContainsKey(mID))
				{
					// Uses the null-holder overload, so only the bundle and asset load happen and
					// no model is placed.
					LoadModel(DataManager.Instance.ModelData[mID].BundleName);
				}
				yield return null;
			}
		}
		
		// Wait until bundle loading is finished
		float tStart = Time.realtimeSinceStartup;
		// The realtime clock is used so the 20-second limit still applies when time scale is zero.
		while(loadingBundle.Count > 0 && (Time.realtimeSinceStartup - tStart) < 20.0f)
		{
			yield return null;
		}
		

    }
	#endregion VFXs
	
	#region Text File
	
	/// <summary>
	/// Loads a text file and split with '\n' '\r'.
	/// </summary>
	/// <returns>String array.</returns>
	/// <param name="fileName">file name.</param>
	public static string[] LoadText(string fileName)
	{
		int ver = 0;
		return LoadText(fileName, ref ver);
	}
	
	
	/// <summary>
	/// Loads a text file and split with '\n' '\r'.
	/// </summary>
	/// <returns>String array.</returns>
	/// <param name="fileName">file name.</param>
	/// <param name="hashCode">file's CRC hash code.</param>
	public static string[] LoadText(string fileName, ref int hashCode)
	{
		string[] ret = null;
		if(PatchManager.IsPatched(fileName + ".txt"))
		{
			LogManager.Log_Warn("File is patched: " + fileName);
			TextReader reader = null;
			try
			{
				reader = new StreamReader(PatchManager.patchPath + fileName + ".txt");
				string txt = reader.ReadToEnd();
				// The CRC32 is computed over the UTF-8 bytes of the whole text, before splitting.
				hashCode = CRC32.GetCRC32(System.Text.Encoding.UTF8.GetBytes(txt));
				ret = txt.Split(new char[]{'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
			}
			catch(Exception e)
			{
				LogManager.Log_Error("Failed to load file: " + fileName + "\n" + e.Message);
				LogManager.Log_Error(e.StackTrace);
			}finally
			{
				if(reader != null)
					reader.Close();
			}
		}else
		{
			TextAsset csv = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;
			if (csv != null)
			{
				byte[] bs = System.Text.Encoding.UTF8.GetBytes(csv.text);
				hashCode = CRC32.GetCRC32(bs);
				ret = csv.text.Split(new char[]{'\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);
				// Once the lines are extracted, the TextAsset is unloaded from memory.
				Resources.UnloadAsset(csv);
			}
			else
			{
				LogManager.Log_Error("Failed to load file: " + fileName);
			}
		}
		return ret;
	}
	
	#endregion
	
	#region Bundle Lifecycle
    /// <summary>
    /// Base location for bundle files, chosen by platform on first access and cached afterwards.
    /// Every branch except the web player one yields a URL with a scheme. Android points inside the
    /// expansion OBB through a jar URL ending in "!/".
    /// </summary>
    public static string bundlePath
	{
		get
		{
			if (string.IsNullOrEmpty(_bundlePathCache))
			{

			    if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
			    {
			        _bundlePathCache = Application.dataPath + "/AssetBundles/";
			    }
			    else if (Application.platform == RuntimePlatform.IPhonePlayer)
			    {
			        _bundlePathCache = "file://" + Application.dataPath + "/Raw/";
			    }
			    else if(Application.platform == RuntimePlatform.Android) {
                    _bundlePathCache = "jar:file://" + GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()) + "!/";
                }else
			    {
			        _bundlePathCache = "file://" + Application.dataPath + "/../AssetBundlesMobile/Data/";
			    }
			}
			return _bundlePathCache;
		}
	}

	private static string _bundlePathCache = string.Empty;
	
	/// <summary>
	/// Picks the texture tier. Web players and all platforms other than Android get eVHD. Android
	/// uses the diagonal in inches, with a dpi of 200 when Screen.dpi is unknown. A 1280x800 screen
	/// at 213 dpi is about 1509/213 ≈ 7.1 inches and wider than 1000, so it gets eVHD. An 800x480
	/// screen with dpi 0 gives about 933/200 ≈ 4.7 inches and width over 500, so it gets eHD.
	/// </summary>
	private static void DetectResolution()
	{
		if(Application.platform == RuntimePlatform.WindowsWebPlayer
		|| Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			resolution = ResourceManager.Resolution.eVHD;
		}else if(Application.platform == RuntimePlatform.Android)
		{	// For Android:
			float dSize = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / (Screen.dpi>0?Screen.dpi:200);
			Debug.LogError("device size: " + dSize);
			if(Screen.width > 1000 && dSize > 5.0f)
			{
				resolution = Resolution.eVHD;
			}
            else if (Screen.width > 500)
            {
                resolution = ResourceManager.Resolution.eHD;
            }
            else
            {
                resolution = ResourceManager.Resolution.eSD;
            }
		}else
		{	// Always use Retina resources:
			resolution = ResourceManager.Resolution.eVHD;
		}
	}

    public static string GetPath(string bundleName, ResourceManager.ResType resType)
	{
		string path = string.Empty;
		string fileName = GetFileName(bundleName, resType);
		if(PatchManager.IsPatched(fileName))
		{
			path = string.Format("file://{0}{1}", PatchManager.patchPath, fileName);
		}else
		{
			path = bundlePath + fileName;
		}
        if (resType == ResType.eTexturePNG)
        {
            path = "file://" + fileName;
        }
		return path;
	}
	
	/// <summary>
	/// Appends the per-type suffix, e.g. "VFXResources" with eVFX becomes
	/// "VFXResources.prefab.HD.assetBundles". For eTexturePNG it searches four folders under
	/// dataPath in order and returns the first existing PNG's full path; if none exists, the bare
	/// name is returned. Types without a case, such as eCount, keep the name unchanged.
	/// </summary>
	public static string GetFileName(string bundleName, ResourceManager.ResType resType)
	{
		string fileName = bundleName;
		// Check type:
		switch(resType)
		{
			case ResourceManager.ResType.eTexture:
				fileName = fileName + ResourceManager.GetResolution() + "_icon.assetBundles";
				break;
			case ResourceManager.ResType.eTexturePNG:
                if(System.IO.File.Exists(Application.dataPath+"/IconBundle/Re/" + fileName+".png"))
                {
                    fileName = Application.dataPath + "/IconBundle/Re/" + fileName + ".png";
                }
                else if (System.IO.File.Exists(Application.dataPath + "/IconBundle/Re/Other/" + fileName + ".png"))
                {
                    
                    fileName = Application.dataPath + "/IconBundle/Re/Other/" + fileName + ".png";
                }
                else if (System.IO.File.Exists(Application.dataPath + "/IconBundle/Re/SmallCard/" + fileName + ".png"))
                {
                    fileName = Application.dataPath + "/IconBundle/Re/SmallCard/" + fileName + ".png";
                }
                else if (System.IO.File.Exists(Application.dataPath + "/IconBundle/Re/BigCard/" + fileName + ".png"))
                {
                    fileName = Application.dataPath + "/IconBundle/Re/BigCard/" + fileName + ".png";
                }
				break;
			case ResourceManager.ResType.eModel:
				fileName = fileName + ResourceManager.GetResolution() + ".assetBundles";
				break;
			case ResourceManager.ResType.eVFX:
				fileName = fileName + ".prefab" + ResourceManager.GetResolution() + ".assetBundles";
				break;
			case ResourceManager.ResType.eMap:
				fileName = fileName + ".unity3d";
				break;
			case ResourceManager.ResType.eMusic:
				fileName = fileName + ".ogg";
				break;
			case ResourceManager.ResType.eSFX:
			case ResourceManager.ResType.eSFXSkill:
				fileName = fileName + "_sfx.assetBundles";
				break;
			case ResourceManager.ResType.eSFXVoice:
				fileName = fileName + "_sfxv.assetBundles";
				break;
			case ResourceManager.ResType.eAnimation:
				fileName = fileName + "_anim.assetBundles";
				break;
		} 
		return fileName;
	}
	
	/// <summary>
	/// Detects the resolution lazily on first use; after that the stored tier is reused.
	/// </summary>
	public static string GetResolution()
	{
		if(resolution == ResourceManager.Resolution.eCount)
		{
			DetectResolution();
		}
		return resolutions[(int)resolution];
	}
	#endregion Bundle Lifecycle
	
	#region Bundle Operation
	/// <summary>
	/// Set while DrainPool is removing bundles. LoadBundle waits on it so a bundle is not reused or
	/// added mid-drain.
	/// </summary>
	private static bool isDraining = false;
    private static int isLoadingBundleCount = 0;
    /// <summary>
    /// True while any LoadBundle call is between its start and end. The private setter counts up on
    /// true and down on false, and logs an error instead of going below zero.
    /// </summary>
    public static bool isLoadingBundle
    {
        get
        {
	        if(isLoadingBundleCount > 0)
	        	return true;
	        return false;
        }

        private set
        {
			if(value)
			{
	        	isLoadingBundleCount++;
			}
			else
			{
				if(isLoadingBundleCount > 0) 
				{
					isLoadingBundleCount--;
				}
				else
				{
					Debug.LogError("Error in releasing isLoadingBundleCount!");
				}
			}
        }
    }

	// just record bundle name and type to avoid repeated load:
	private static List<ResourceManager.BundleKey> loadingBundle = new List<ResourceManager.BundleKey>();
	/// <summary>
	/// Fetches a bundle or reuses a cached one, and always takes one reference that the caller must
	/// return through LoadDone. A key already in flight makes later requests wait until LoadDone
	/// removes it. The second ContainsKey check catches a load that finished while this request was
	/// waiting, turning it into a plain reference increase.
	/// </summary>
	public static IEnumerator LoadBundle(string bundleName, ResType resType, bool async = false)
	{
		isLoadingBundle = true;
		while(isDraining)
		{
			yield return null;
		}
		// Request bundle:
		BundleKey bk = new BundleKey(bundleName, resType);
		if(dlBundles.ContainsKey(bk))
		{	// Ref ++;
			ResourceManager.BundleResouce r = dlBundles[bk];
			++ r.refCount;
			dlBundles[bk] = r;
		}else
		{
			// Draining or already in loading
			while(isDraining || loadingBundle.Contains(bk) || (async && loadingBundle.Count >= 3))
			{
				yield return null;
			}
			// Record the request:
			loadingBundle.Add(bk);
			if(dlBundles.ContainsKey(bk))
			{	// Ref ++;
				ResourceManager.BundleResouce r = dlBundles[bk];
				++ r.refCount;
				dlBundles[bk] = r;
				isLoadingBundle = false;
				yield break;
			}
			
			var w = new WWW(GetPath(bundleName, resType));
			yield return w;
			if (w.error == null)
			{
				BundleResouce r = new BundleResouce();
				if (resType != ResType.eTexturePNG)
				{
					r.bundle = w.assetBundle;
				}
				else
				{
					// For PNG files the first two 32-bit ints of the downloaded bytes are read as
					// width and height. The larger one is rounded up to a power of two, e.g. 300
					// becomes 512. It is then divided by the tier divisor: 512 at eVHD, 256 at
					// eHD, 128 at eSD. Anything over 1300 becomes 2048.
					int width = BitConverter.ToInt32(w.bytes, 0 );
					int height = BitConverter.ToInt32(w.bytes, 4);
					int size = width > height ? width : height;
					if( size > 1300)
					{
						size = 2048;
					}
					else if(size > 512)
					{
						size = 1024;
					}
					else if(size > 256)
					{
						size = 512;
					}
					else if(size > 128)
					{
						size = 256;
					}
					else if(size > 64)
					{
						size = 128;
					}
					else if(size > 32)
					{
						size = 64;
					}
					else
					{
						size = 32;
					}

					// Called for its side effect, so resolution is detected before it is used as
					// an index.
					GetResolution();
					size = size / resolutionsMax[(int)resolution];
					r.texture = new Texture2D (size, size);
					yield return null;
					// Files over 75000 bytes wait a random 0.05 to 0.15 seconds before decoding,
					// which staggers large decodes across frames.
					if(w.size > 75000) // 75 k
					{
						yield return new WaitForSeconds(UnityEngine.Random.RandomRange(0.05f, 0.15f));
					}
					r.texture.LoadImage(w.bytes);
				}
				r.size = w.size;
				r.refCount = 1;
				dlBundles[bk] = r;
			}else
			{
				// On a download error nothing is cached. LoadDone then only clears the in-flight
				// mark, since the reference decrease finds no entry.
				LogManager.Log_Warn("Error loading resouces: " + w.error + "\n" + GetPath(bundleName, resType));
			}
			w.Dispose();
			w = null;
		}
		isLoadingBundle = false;
	}
	
	/// <summary>
	/// Must follow every LoadBundle call, on success or failure. It unblocks waiting requests for
	/// the same key and returns the reference the load took.
	/// </summary>
	public static void LoadDone(BundleKey bk)
	{
		if(loadingBundle.Contains(bk))
			loadingBundle.Remove(bk);
		ResourceManager.RefDecrease(bk.name, bk.type);
	}
	
	public static void RefIncrease(string resName, ResourceManager.ResType resType)
	{
		ResourceManager.BundleKey key = new ResourceManager.BundleKey(resName, resType);
		if(dlBundles.ContainsKey(key))
		{
			BundleResouce b = dlBundles[key];
			b.refCount = b.refCount + 1;
			dlBundles[key] = b;
		}else
		{
			// Only bundles already cached can gain references; an unknown name is logged and
			// ignored.
			LogManager.Log_Error("Ref increase failed! " + resName);
		}
	}
	
	public static void RefDecrease(string resName, ResourceManager.ResType resType)
	{
		ReleaseBundle(resName, resType);
	}
	
	public static void ReleaseBundle(string bundleName, ResourceManager.ResType type)
	{
		ResourceManager.BundleKey key = new ResourceManager.BundleKey(bundleName, type);
		if(dlBundles.ContainsKey(key))
		{
			BundleResouce b = dlBundles[key];
			b.refCount = b.refCount - 1;
			dlBundles[key] = b;
			// A drain starts only while the Instance object is active, and only when the count
			// drops below one. DrainPool(8) then acts only if more than eight bundles are cached.
			// For example, with six cached, an unreferenced bundle stays cached until a later
			// drain.
			if (b.refCount < 1 && Instance && Instance.gameObject.active)
			{
				ResourceManager.Instance.StartCoroutine(DrainPool(8));
            }
		}
	}
	
	/// <summary>
	/// Removes every cached bundle whose count is below one and that is not in flight, but only
	/// when the cache holds more than cacheSize entries. A second call while one is running returns
	/// at once. The keys are copied first because entries are removed during the loop.
	/// </summary>
	private static IEnumerator DrainPool(int cacheSize)
	{
		if(isDraining)
		{
			yield break;
		}
		isDraining = true;
		
		yield return new WaitForEndOfFrame();
		
		if(dlBundles.Count > cacheSize)
		{
			List<BundleKey> keys = new List<BundleKey>(dlBundles.Keys);
			for(int i = 0; i < keys.Count; i++)
			{
				if(loadingBundle.Contains(keys[i]))
				{	// This bundle is on processing:
					continue;	// Skip
				}
				// Release not referenced ones:
				ResourceManager.BundleResouce r = dlBundles[keys[i]];
				if(r.refCount < 1)
				{
					if(r.bundle != null)
					{
						// Unload(true) also destroys objects already loaded from the bundle, so
						// anything still using them loses its assets.
						r.bundle.Unload(true);
						r.bundle = null;
					}
                    if (r.texture != null)
                    {
                        r.texture = null;
                    }
					dlBundles.Remove(keys[i]);
				}
			}
		}
		
		isDraining = false;
	}

	#endregion Bundle Operation
	
	/// <summary>
	/// Converts the object's position through the UI camera and accepts it when both screen
	/// coordinates are within 110% of the screen size in absolute value. On a 1280-wide screen, x =
	/// 1400 passes and x = 1500 does not, and negatives down to -1408 pass as well.
	/// </summary>
	bool ShouldBeLoad(GameObject obj)
	{
		Vector3 p = new Vector3();
		p = CameraTool.uiCamera.cachedCamera.WorldToScreenPoint(obj.transform.position);
		if(Mathf.Abs(p.x) < Screen.width * 1.1f && Mathf.Abs(p.y) < Screen.height * 1.1f)
		{
			return true;
		}
		return false;
	}
}
