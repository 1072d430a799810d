using System.Collections.Generic;

/// <summary>
/// A bag of values, each with a weight: roll draws one with the chance weight / total weight. Without
/// replacement a drawn value leaves the bag.
/// </summary>
public class RandomSet
{
	public bool replacement;

	private readonly List<int> values = new List<int>();
	private readonly List<int> weights = new List<int>();
	private int totalWeight;

	public void add(int value, int weight)
	{
		values.Add(value);
		weights.Add(weight);
		totalWeight += weight;
	}

	/// <summary>
	/// A value drawn by weight, or 0 when nothing can be drawn. The argument changes nothing here.
	/// </summary>
	public int roll(bool flag = true)
	{
		if (totalWeight <= 0)
		{
			return 0;
		}
		int pick = UnityEngine.Random.Range(0, totalWeight);
		int index = 0;
		while (pick >= weights[index])
		{
			pick -= weights[index++];
		}
		int value = values[index];
		if (!replacement)
		{
			totalWeight -= weights[index];
			values.RemoveAt(index);
			weights.RemoveAt(index);
		}
		return value;
	}

	/// <summary>An int from min to max, both included.</summary>
	public static int singleInRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
