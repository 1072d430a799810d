/*
 * Tests InstantiatorManager, which hands out component instances by id, creates or loads them, and
 * fires callbacks queued for ids that are not yet available. The constructor empties every
 * non-public static dictionary and list of the manager, so each test starts with nothing stored by
 * an earlier one. Each test builds objects with Make inside Load, advances frames through
 * EngineHost, and checks instances, parents and the Unity log.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

public class InstantiatorManagerTests : SceneTest
{
	public InstantiatorManagerTests()
	{
		// Reflection reaches every non-public static field. Only fields holding a dictionary or
		// list are cleared, and other static fields keep their values.
		foreach (FieldInfo f in typeof(InstantiatorManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
		{
			(f.GetValue(null) as IDictionary)?.Clear();
			(f.GetValue(null) as IList)?.Clear();
		}
		// Restores the default, because the theory below sets this flag to false for one of its
		// cases.
		InstantiatorManager.deleteCallbacksAfterUse = true;
	}

	[Fact]
	public void SceneTestScriptsCreateReplaceAndParentInstances()
	{
		InstantiatorManager manager = null;
		// The scene scripts act while Load runs. The Nulls object is already gone afterwards, and
		// instA carries the manager's suffix in its name.
		TestInstantiatorManager test = Load(() =>
		{
			manager = Make("Instantiator").AddComponent<InstantiatorManager>();
			Make("Nulls").AddComponent<TestInstantiatorManagerNulls>();
			return Make("Test").AddComponent<TestInstantiatorManager>();
		});
		TestClassA first = test.instA;
		Assert.Equal("TestClassA(InstantiatorManager Createad)", first.name);
		Assert.Null(GameObject.Find("Nulls"));

		// Assert.False on a destroyed object relies on UnityEngine.Object's bool conversion. After
		// two frames the first instance is replaced by instA2, and instA2 and instB both hang
		// under the manager's transform.
		EngineHost.Step(2);
		Assert.False(first);
		Assert.True(test.instA2);
		Assert.Same(manager.transform, test.instA2.transform.parent);
		Assert.Same(manager.transform, test.instB.transform.parent);

		// Just past one second, both the B and C instances are gone.
		EngineHost.StepSeconds(1.1f);
		Assert.Null(test.instB);
		Assert.Null(test.instC);
		Load(() => Make("D").AddComponent<TestClassD>());
		EngineHost.Step();
		// D logs its registering line, but its callback line is absent, so no callback was waiting
		// for D.
		Assert.Contains(" Hi ! I am Test Class D Registering", EngineHost.Logged(LogType.Log));
		Assert.DoesNotContain("D is Registered Callback ", EngineHost.Logged(LogType.Log));
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 2)]
	public void QueuedCallbacksFireOnRegistrationOnceOrEachTime(bool deleteAfterUse, int calls)
	{
		InstantiatorManager.deleteCallbacksAfterUse = deleteAfterUse;
		int fired = 0;
		// The callback is queued before any D exists. It runs only when a D registers itself on a
		// later frame.
		InstantiatorManager.GetInstanceOfType(TestClassD.id, false, c => fired++);
		// Each pass creates a D, lets it register on one frame, and destroys it at once. This
		// gives two separate registrations, so with deleteAfterUse true the count is 1, and with
		// false it is 2.
		for (int i = 0; i < 2; i++)
		{
			TestClassD d = Make("D").AddComponent<TestClassD>();
			EngineHost.Step();
			Object.DestroyImmediate(d.gameObject);
		}
		Assert.Equal(calls, fired);
	}

	[Fact]
	public void ANullCallbackOfAPendingLoadIsSkippedWhenTheIdIsRegisteredOrCreated()
	{
		// Both pending loads have null callbacks, so they must be skipped without throwing when D
		// registers or when an A is created.
		InstantiatorManager.GetInstanceOfTypeFromResources(TestClassD.id, true, null, false);
		InstantiatorManager.GetInstanceOfTypeFromResources(TestClassA.id, true, null, false);
		TestClassD d = Make("D").AddComponent<TestClassD>();
		EngineHost.Step();
		Assert.Same(d, InstantiatorManager.GetInstanceOfType(TestClassD.id, false, null));
		// With true as the second argument, the A lookup returns a TestClassA even though no
		// resource was registered for it.
		Assert.IsType<TestClassA>(InstantiatorManager.GetInstanceOfType(TestClassA.id, true, null));
	}

	[Fact]
	public void DuplicateRegistrationIsDestroyed()
	{
		TestClassA a = Make("A").AddComponent<TestClassA>();
		TestClassA b = Make("B").AddComponent<TestClassA>();
		InstantiatorManager.RegisterInstance(TestClassA.id, a);
		InstantiatorManager.RegisterInstance(TestClassA.id, b);
		// The second registration for the same id is destroyed within one frame, and the first one
		// stays the answer for that id.
		EngineHost.Step();

		Assert.False(b);
		Assert.Same(a, InstantiatorManager.GetInstanceOfType(TestClassA.id, true, null));
		Assert.Contains("InstantiatorManager: Deleting duplicate of TestClassA !", EngineHost.Logged(LogType.Warning));
	}

	[Fact]
	public void LoadsFromTheFirstResourcePathHoldingItOrWarns()
	{
		InstantiatorManager manager = Load(() => Make("Instantiator").AddComponent<InstantiatorManager>());
		// C is registered only under a "Prefabs/" path and A only at its bare name. Each load
		// therefore has to reach a different path before it succeeds.
		EngineHost.RegisterResource("Prefabs/TestClassC", EngineHost.Prefab("C", go => go.AddComponent<TestClassC>()));
		EngineHost.RegisterResource("TestClassA", EngineHost.Prefab("A", go => go.AddComponent<TestClassA>()));
		Component loaded = null, loadedA = null;

		// Both loads start in the same frame, each trying its own paths.
		Assert.Null(InstantiatorManager.GetInstanceOfTypeFromResources(TestClassC.id, true, c => loaded = c, true));
		InstantiatorManager.GetInstanceOfTypeFromResources(TestClassA.id, true, c => loadedA = c, false);
		// Seven frames are enough for both loads. The loaded clone gets the manager's suffix and
		// the manager as parent.
		EngineHost.Step(7);
		Assert.Equal("C(Clone)(InstantiatorManager Loaded)", loaded.name);
		Assert.IsType<TestClassA>(loadedA);
		Assert.Same(manager.transform, loaded.transform.parent);

		InstantiatorManager.GetInstanceOfTypeFromResources("Missing", true, null, false);
		// After eight frames, the first warning lists each path tried for the missing id and ends
		// with the summary line.
		EngineHost.Step(8);
		string warning = EngineHost.Logged(LogType.Warning)[0];
		Assert.Contains("Could not find resource at path: game/Generic/Missing_Generic\n", warning);
		Assert.EndsWith("InstantiatorManager: Could not find resource: Missing from paths given!", warning);
	}
}
