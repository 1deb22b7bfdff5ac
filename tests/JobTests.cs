using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	[Fact]
	public void BootResetsSavedDataOnlyOnTheFirstStartThenShowsTheTitle() {
		Play.Boot();
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));
		Assert.Equal(10, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue));
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey));
		Play.Do("frames 1");
		Assert.Equal("TitleScene", Application.loadedLevelName);

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 40);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.AsteroidValue, 3);
		Program.Start();
		Assert.Equal(40, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(10, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue));
	}
}
