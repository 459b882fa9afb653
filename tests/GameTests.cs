using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests share one class and run one at a time.
public class GameTests
{
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.time = 0;
		Time.timeScale = 1;
		Engine.LoadScene ("Test");
	}

	[Fact]
	public void HeadshotLabelShowsTheSavedTotal ()
	{
		Text label = new GameObject ("HeadShots").AddComponent<Text> ();
		label.gameObject.AddComponent<headShotCount> ();
		PlayerPrefs.SetInt ("headShotCount", 42);
		Engine.Frame (1);
		Assert.Equal ("42", label.text);
	}
}
