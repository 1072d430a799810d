/*
 * Exercises the manager. TestClassA to TestClassC only log on Start, and TestClassD registers
 * itself on Start. TestInstantiatorManager requests instances, then destroys them to see what the
 * getter returns afterwards. TestInstantiatorManagerNulls leaves a callback for D, then destroys
 * itself, and removes the callback in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class TestClassA : MonoBehaviour 
{
	/// <summary>
	/// Each id equals its class name, because GetInstanceOfType resolves it with Type.GetType.
	/// </summary>
	public const string id = "TestClassA";
	
	void Start () 
	{
		Debug.Log(" Hi ! I am Test Class A Starting" );
	}
}

public class TestClassB : MonoBehaviour 
{
	public const string id = "TestClassB";
	
	void Start () 
	{
		Debug.Log(" Hi ! I am Test Class B Starting" );
	}
}

public class TestClassC : MonoBehaviour 
{
	public const string id = "TestClassC";
	
	void Start () 
	{
		Debug.Log(" Hi ! I am Test Class C Starting" );
	}
}

public class TestClassD : MonoBehaviour 
{
	public const string id = "TestClassD";
	
	void Start () 
	{
		Debug.Log(" Hi ! I am Test Class D Registering" );
		// Uses the defaults, so a second live D deletes its own GameObject.
		InstantiatorManager.RegisterInstance(id, this);
	}
}

public class TestInstantiatorManager : MonoBehaviour 
{
	public TestClassA instA;
	public TestClassB instB;

	public TestClassA instA2;
	
	public TestClassC instC;

	void Awake()
	{
		instA = InstantiatorManager.GetInstanceOfType(TestClassA.id, true, null) as TestClassA;
	}

	void Start()
	{
		instB = InstantiatorManager.GetInstanceOfType(TestClassB.id, true, null) as TestClassB;
	}

	void OnEnable()
	{

		// Awake has already created A, so this returns that same instance.
		instA2 = InstantiatorManager.GetInstanceOfType(TestClassA.id, true, null) as TestClassA;

		StartCoroutine(testDeleteCaseDestroy()); // a destroyed by deleting instance
		Invoke("testNull", 1f);
	}

	void testNull()
	{
		Debug.Log("test Null ?");
		instC = InstantiatorManager.GetInstanceOfType(TestClassC.id, false, null) as TestClassC;
		Debug.Log(instC);
	}

	IEnumerator testDeleteCaseDestroy()
	{
		// delete it instA is saved, but shouldnt be , getter should return another or null
		Destroy(instA2.gameObject);
		yield return new WaitForEndOfFrame();

		// The destroyed A now reads as null, so a new A is created.
		instA2 = InstantiatorManager.GetInstanceOfType(TestClassA.id, true, null) as TestClassA;

		Invoke("testDeleteImmediateCase", 1f);
	}

	void testDeleteImmediateCase()
	{
		// delete it instB is saved, but shouldnt be , getter should return another or null
		DestroyImmediate(instB.gameObject);

		// With create false and no callback, nothing is created or stored, so instB becomes null.
		instB = InstantiatorManager.GetInstanceOfType(TestClassB.id, false, null) as TestClassB;
	}
}

public class TestInstantiatorManagerNulls : MonoBehaviour 
{
	void Awake ()
	{
		testB();
	}

	void OnDestroy()
	{
		// Removes the callback that testB stored, before D ever registers.
		InstantiatorManager.RemoveCallback(TestClassD.id, onTestClassD);
	}

	void testA()
	{
		Debug.Log("Registering for D");
		InstantiatorManager.GetInstanceOfType(TestClassD.id, false, onTestClassD);
	}

	void testB()
	{
		Debug.Log("Registering for D");
		InstantiatorManager.GetInstanceOfType(TestClassD.id, false, onTestClassD);
		Debug.Log("Class deleted");
		
		DestroyImmediate(this.gameObject);
	}

	void onTestClassD(Component comp)
	{
		Debug.Log("D is Registered Callback ");
	}
}
