using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExtensionsTests
{
	[Fact]
	public void SearchFindsTheNamedTransformAtOrBelowAndNullElsewhere()
	{
		Player.Clear();
		Transform root = new GameObject("Root").transform;
		Transform child = new GameObject("Child").transform;
		Transform deep = new GameObject("Deep").transform;
		child.SetParent(root);
		deep.SetParent(child);
		Assert.Same(root, root.Search("Root"));
		Assert.Same(deep, root.Search("Deep"));
		// Search looks only at the transform and below it, never above.
		Assert.Null(child.Search("Root"));
	}
}
