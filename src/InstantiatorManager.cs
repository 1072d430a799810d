/*
 * Keeps one component per string type id in static dictionaries. The component either registers
 * itself, is created as a new GameObject with that type added, or is loaded asynchronously from a
 * Resources prefab. Callers that ask before the instance exists can leave callbacks, which run
 * when the instance is registered, created or loaded. The static methods only queue Resources
 * loads and parenting. The live manager's Update drains those queues, so queued work waits until
 * an instance of this component is updating.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;

public class InstantiatorManager : PersistentGameObject 
{
	/// <summary>
	/// Maps type id to its instance. A null value means a Resources load is queued for that id.
	/// Through Unity's overloaded null check, a destroyed object also reads as null, and the
	/// lookups below treat both cases as missing.
	/// </summary>
	private static Dictionary<string, Component> compIdToComponentHash = new Dictionary<string, Component>();
	/// <summary>
	/// Callbacks waiting for an id's instance; they run in insertion order, and null entries are
	/// skipped.
	/// </summary>
	private static Dictionary<string, List<Action<Component>>> compIdToCallbackHash = new Dictionary<string, List<Action<Component>>>();

	/// <summary>
	/// Components to move under the manager's transform in the next Update.
	/// </summary>
	private static List<Component> delayedParentingList = new List<Component>();
	/// <summary>
	/// Ids whose Resources load starts in the next Update, because StartCoroutine needs an instance
	/// and the request methods are static.
	/// </summary>
	private static List<string> delayedIdsToCoroutineLoad = new List<string>();
	/// <summary>
	/// Per-id parenting choice, read when that id's load finishes.
	/// </summary>
	private static Dictionary<string, bool> delayedParentToInstantiatorRootList = new Dictionary<string, bool>();

	
	/// <summary>
	/// When false, callbacks stay stored and run again each time the id is registered, created or
	/// loaded.
	/// </summary>
	public static bool deleteCallbacksAfterUse = true;
	
	/// <summary>
	/// Scratch references shared by every call; each creation or load overwrites them.
	/// </summary>
	private static GameObject goScratch;
	private static Component compScratch;
	
	private string loadAttemptsStrings;

	private string[] paths = new string[6];

	/// <summary>
	/// Defaults: a duplicate is destroyed and nothing is parented.
	/// </summary>
	public static void RegisterInstance(string typeId, Component comp)
	{
		RegisterInstance( typeId,  comp, true,  false);
	}

	/// <summary>
	/// The first registration of an id stores comp and fires its pending callbacks. A second
	/// registration keeps the first while it is alive and, with destroyDuplicates, destroys the
	/// newcomer's whole GameObject. Once the first is destroyed, the next registration replaces it.
	/// </summary>
	public static void RegisterInstance (string typeId, Component comp, bool destroyDuplicates, bool parentToInstantiatorRoot)
	{
		if(compIdToComponentHash.ContainsKey(typeId) && compIdToComponentHash[typeId] != null)
		{
			Debug.LogWarning( "InstantiatorManager: Tried to Register Instance of " + typeId + " , but instance is already registered !");
			if(destroyDuplicates)
			{
				Debug.LogWarning( "InstantiatorManager: Deleting duplicate of " + typeId + " !");
				GameObject.Destroy(comp.gameObject); 
			}
		}
		else
		{
			if(compIdToComponentHash.ContainsKey(typeId))
				compIdToComponentHash[typeId] = comp;
			else
				compIdToComponentHash.Add(typeId, comp);
			
			if(parentToInstantiatorRoot)
			{
				delayedParentingList.Add(comp);
			}
			
			if(compIdToCallbackHash.ContainsKey(typeId) && compIdToCallbackHash[typeId] != null)
			{
				int tLen = compIdToCallbackHash[typeId].Count;
				for(int i =0; i < tLen; i++)
				{
					if(compIdToCallbackHash[typeId][i] != null)
						compIdToCallbackHash[typeId][i].Invoke(comp);
				}
				
				if(deleteCallbacksAfterUse)
				{
					compIdToCallbackHash[typeId].Clear();
					compIdToCallbackHash.Remove(typeId);
				}
			}
		}
	}

	/// <summary>
	/// Returns a live instance at once; otherwise it returns null and the result arrives through
	/// the callback. Only the first request for an unknown id queues a load. Later requests see the
	/// null placeholder and fall to the last branch, which only adds their callback.
	/// </summary>
	public static Component GetInstanceOfTypeFromResources (string typeId, bool createIfDoesntExist, Action<Component> callback, bool parentToInstantiatorRoot)
	{
		// if we have instance return
		if(compIdToComponentHash.ContainsKey(typeId) && compIdToComponentHash[typeId] != null)
		{
			return compIdToComponentHash[typeId];
		}
		// we dont have one in hash; make new one
		else if(!compIdToComponentHash.ContainsKey(typeId) && createIfDoesntExist)
		{
			// The null placeholder keeps later requests out of this branch, so only one load is
			// queued per id.
			compIdToComponentHash.Add(typeId, null);
			
			if(!compIdToCallbackHash.ContainsKey(typeId))
			{
				// The callback may be null; the invoke loops skip null entries.
				compIdToCallbackHash.Add(typeId, new List<Action<Component>>());
				compIdToCallbackHash[typeId].Add(callback);
			}
			else
			{
				compIdToCallbackHash[typeId].Add(callback);
			}
			
			delayedParentToInstantiatorRootList.Add(typeId, parentToInstantiatorRoot);
			delayedIdsToCoroutineLoad.Add(typeId);
			
			return null;
		}
		// creation at a later date, preload a callback
		else if(callback != null)
		{
			if(!compIdToCallbackHash.ContainsKey(typeId))
			{
				compIdToCallbackHash.Add(typeId, new List<Action<Component>>());
				compIdToCallbackHash[typeId].Add(callback);
			}
			else
			{
				compIdToCallbackHash[typeId].Add(callback);
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// This will do the actual loading when called from update.
	/// </summary>
	private IEnumerator DoAttemptAsynchLoadFromPaths(string typeId)
	{
		int i = 0; // look for path string
		string[] paths = this.GetLoadPaths(typeId);
		string loadAttemptsStrings = string.Empty;
		
		while(true) // find path that works if any
		{

			// Paths are tried in GetLoadPaths order and the first asset found wins. Each miss is
			// added to the log text, which is printed only if all six paths fail.
			ResourceRequest request = Resources.LoadAsync(paths[i]);
			
			yield return request.isDone;
			
			if(request.asset != null)
			{

				goScratch = GameObject.Instantiate(request.asset) as GameObject;
				// Looks the component up by type name; the result is null if the prefab lacks it.
				compScratch = goScratch.GetComponent(typeId);
				
				goScratch.name += "(InstantiatorManager Loaded)";
				
				if(delayedParentToInstantiatorRootList[typeId] == true)
				{
					delayedParentingList.Add(compScratch);
				}

				// callbacks
				if(compIdToCallbackHash.ContainsKey(typeId))
				{
					int tLen = compIdToCallbackHash[typeId].Count;
					// This loop reuses the path index i; the break below ends the search anyway.
					for(i = 0; i < tLen; i++)
					{
						if(compIdToCallbackHash[typeId][i]!= null)
							compIdToCallbackHash[typeId][i].Invoke(compScratch);
					}
					
					if(deleteCallbacksAfterUse)
					{
						compIdToCallbackHash[typeId].Clear();
						compIdToCallbackHash.Remove(typeId);
					}
				}

				break; // got it! on to print if not found, etc.
			}
			else
			{
				loadAttemptsStrings += "InstantiatorManager: Could not find resource at path: " + paths[i] + "\n";
			}
			
			i++;
			if(i == paths.Length)
			{
				Debug.LogWarning(loadAttemptsStrings + "\n InstantiatorManager: Could not find resource: " + typeId + " from paths given!");
				break;
			}
		}
	}
	

	public static Component GetInstanceOfType (string typeId, bool createIfDoesntExist, Action<Component> callback)
	{
		return GetInstanceOfType(typeId, createIfDoesntExist, callback, true);
	}
	/// <summary>
	/// Three cases: return a live instance, create one now, or only store the callback for later.
	/// </summary>
	public static Component GetInstanceOfType (string typeId, bool createIfDoesntExist, Action<Component> callback, bool parentToInstantiatorRoot)
	{

		// if we have instance return
		if(compIdToComponentHash.ContainsKey(typeId) && compIdToComponentHash[typeId] != null)
		{
			return compIdToComponentHash[typeId];
		}
		// we dont have one in hash; make new one
		else if((createIfDoesntExist && !compIdToComponentHash.ContainsKey(typeId)) || 
		        (createIfDoesntExist && compIdToComponentHash.ContainsKey(typeId) && compIdToComponentHash[typeId] == null))
		{

			goScratch = new GameObject(typeId + "(InstantiatorManager Createad)");

			// The typeId must be a type name Type.GetType resolves, such as "TestClassA".
			Type t = Type.GetType(typeId);
			compScratch = goScratch.AddComponent(t);
			
			if(compIdToComponentHash.ContainsKey(typeId))
				compIdToComponentHash[typeId] = compScratch;
			else
				compIdToComponentHash.Add(typeId, compScratch);
			
			if(parentToInstantiatorRoot)
			{
				delayedParentingList.Add(compScratch);
			}
			
			if(compIdToCallbackHash.ContainsKey(typeId) && compIdToCallbackHash[typeId] != null)
			{
				int tLen = compIdToCallbackHash[typeId].Count;
				for(int i =0; i < tLen; i++)
				{
					if(compIdToCallbackHash[typeId][i] != null)
						compIdToCallbackHash[typeId][i].Invoke(compScratch);
				}

				if(deleteCallbacksAfterUse)
				{
					compIdToCallbackHash[typeId].Clear();
					compIdToCallbackHash.Remove(typeId);
				}
			}
			
			return compScratch;
		}
		// creation at a later date, preload a callback
		else if(callback != null)
		{
			if(!compIdToCallbackHash.ContainsKey(typeId))
			{
				compIdToCallbackHash.Add(typeId, new List<Action<Component>>());
				compIdToCallbackHash[typeId].Add(callback);
			}
			else
			{
				compIdToCallbackHash[typeId].Add(callback);
			}
		}
		
		return null;
	}
	
	// LOADING FROM RESOURCES  (CALLED FROM OTHER CLASES)
	private string[] GetLoadPaths(string typeId)
	{
		// Example: typeId "X" and gamePathName "g" give "game/g/X", "game/g/X_g", "X", "X_g",
		// "Prefabs/X", "Prefabs/Xg". A new array each call, since several loads run at once.
		string[] paths = new string[6];
		paths[0] = "game/" + App.Configuration.appConfig.gamePathName + "/" + typeId;
		paths[1] = "game/" + App.Configuration.appConfig.gamePathName + "/" + typeId + "_" + App.Configuration.appConfig.gamePathName;
		paths[2] = typeId;
		paths[3] = typeId + "_" + App.Configuration.appConfig.gamePathName;
		paths[4] = "Prefabs/" + typeId;
		paths[5] = "Prefabs/" + typeId + App.Configuration.appConfig.gamePathName;
		
		return paths;
	}

	private int len;
	private int i;


	void Update()
	{
		len = delayedIdsToCoroutineLoad.Count;
		if(len > 0)
		{
			// Iterates backwards, so each removal leaves the remaining lower indices in place.
			for(int i = len -1; i > -1; i--)
			{
				StartCoroutine(DoAttemptAsynchLoadFromPaths(delayedIdsToCoroutineLoad[i]));
				delayedIdsToCoroutineLoad.Remove(delayedIdsToCoroutineLoad[i]);
			}
		}

		len = delayedParentingList.Count;
		if(len > 0)
		{
			i = len - 1;
			// Backwards as well, because RemoveAt shifts the entries after i.
			while(i > -1)
			{
				// the gameobject may been destroyed by the time we get around to doing this.
				if(delayedParentingList[i] == null)
				{
					delayedParentingList.RemoveAt(i);
					Debug.LogWarning("InstantiatorManager: component was deleted before GameObject could be parented!");
				}
				// gameobject still exist, parent it
				else
				{
					// The object is placed at the manager's origin, with no rotation and unit
					// scale.
					delayedParentingList[i].transform.parent = transform;
					delayedParentingList[i].transform.localPosition = Vector3.zero;
					delayedParentingList[i].transform.localRotation = Quaternion.identity;
					delayedParentingList[i].transform.localScale = Vector3.one;
					
					delayedParentingList.Remove(delayedParentingList[i]);
				}
				
				i--;
			}
		}

	}

	/// <summary>
	/// Delegate equality applies, so a new delegate for the same method on the same object removes
	/// the stored one.
	/// </summary>
	public static void RemoveCallback (string typeId, Action<Component> callback)
	{
		if(compIdToCallbackHash.ContainsKey(typeId) && compIdToCallbackHash[typeId] != null)
		{
			compIdToCallbackHash[typeId].Remove(callback);
		}
	}
}
