using System;
using System.IO;
using UnityEngine;
using RuneWar;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share statics and PlayerPrefs with earlier tests, so each sets or deletes the keys it
/// reads.
/// </summary>
public class GameInitPointTests {
	
	/// <summary>
	/// Goes through AddComponent so Awake runs as the engine would run it.
	/// </summary>
	static GameInitPoint Wake() {
		return new GameObject("GameInitPoint").AddComponent(typeof(GameInitPoint)) as GameInitPoint;
	}
	
	[Fact]
	public void WakingSetsInstanceServiceAndDefaultPartyOnceAndStartsPluginsOnce() {
		PlayerPrefs.SetString("SERVICE_URL", "http://localhost:8080/stored/");
		GameInitPoint first = Wake();
		
		Assert.Same(first, GameInitPoint.instance);
		Assert.Same(first.gameObject.GetComponent(typeof(ServiceConnector)), GameInitPoint.Service);
		Assert.Equal("http://localhost:8080/stored/", GameInitPoint.Service.serviceUrl);
		ChosenCharacters party = GameInitPoint.chosenCharacters;
		// The second dash-separated part of an icon name is the hero, and the knight leads the
		// default party.
		Assert.Equal(new[] { "archer", "witch", "fighter", "warrior", "knight" }, Array.ConvertAll(party.characters, c => c.controllerIconPrototype.Split('-')[1]));
		Assert.Equal("character-knight-01-icon", party.characters[party.leaderIndex].controllerIconPrototype);
		
		// The second wake's output is caught; the finally puts the console back even if Wake
		// throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Wake();
		}
		finally {
			Console.SetOut(console);
		}
		// A second wake keeps the first party and starts no plug-in again.
		Assert.Same(party, GameInitPoint.chosenCharacters);
		Assert.DoesNotContain("initialized.", output.ToString());
	}
	
	[Fact]
	public void IsSyncNeedsBothStoredUserIDAndLoginToken() {
		PlayerPrefs.SetString("userID", "user-1");
		PlayerPrefs.SetString("loginToken", "token-1");
		Wake();
		Assert.True(GameInitPoint.IsSync());
		
		PlayerPrefs.DeleteKey("loginToken");
		Wake();
		Assert.False(GameInitPoint.IsSync());
		
		PlayerPrefs.SetString("loginToken", "token-1");
		PlayerPrefs.DeleteKey("userID");
		Wake();
		Assert.False(GameInitPoint.IsSync());
	}
	
	[Fact]
	public void PrototypeTablesHoldHeroesInPrefabOrderAndItemsAsWritten() {
		GameInitPoint point = Wake();
		
		Assert.Equal(30, point.CharacterPrototypes.Count);
		int index = 0;
		// Heroes come out in the order added, each with its place as its prefab index.
		foreach(ChosenCharacter c in point.CharacterPrototypes.Values) Assert.Equal(index++, c.controllerPrefabIndex);
		Assert.Equal(0.7f, point.CharacterPrototypes["Witch05"].defaultScale);
		Assert.Equal(0.63f, point.CharacterPrototypes["Knight06"].defaultScale);
		
		Assert.Equal(18, point.ItemPrototypes.Count);
		Assert.Equal("item_gold", point.ItemPrototypes["gold"]);
		Assert.Equal("item_crystal", point.ItemPrototypes["crystal"]);
		// Item keys are case-sensitive.
		Assert.False(point.ItemPrototypes.ContainsKey("Gold"));
	}
	
	[Fact]
	public void StoredSettingsComeBackAndNoArgumentSaveKeepsTheLogin() {
		PlayerPrefs.SetInt("BGM_ON", 0);
		PlayerPrefs.SetInt("SFX_ON", 1);
		PlayerPrefs.DeleteKey("SHOP_URL");
		Wake();
		Assert.True(SoundManager.bgmManager.isMute);
		Assert.False(SoundManager.sfxManager.isMute);
		Assert.Equal("http://localhost/shop/", Utils.SHOP_URL);
		
		// The no-argument save must not store the changed userID and loginToken fields.
		GameInitPoint.SavePrefs("user-2", "token-2");
		GameInitPoint.userID = "changed";
		GameInitPoint.loginToken = "changed";
		GameInitPoint.SavePrefs();
		GameInitPoint.LoadPrefs();
		Assert.Equal("user-2", GameInitPoint.userID);
		Assert.Equal("token-2", GameInitPoint.loginToken);
		Assert.True(SoundManager.bgmManager.isMute);
		Assert.Contains("BGM_ON=0", File.ReadAllLines(PlayerPrefs.FILE));
	}
	
	[Fact]
	public void LogOutDeletesTheLoginDestroysTheSceneObjectsAndLoadsTheSplashWithOrWithoutALoadingScreen() {
		foreach(bool withLoadingScreen in new[] { true, false }) {
			PlayerPrefs.SetString("guestID", "guest-1");
			GameInitPoint point = Wake();
			GameInitPoint.SavePrefs("user-3", "token-3");
			Loading loading = withLoadingScreen ? new GameObject("Loading").AddComponent(typeof(Loading)) as Loading : null;
			new GameObject("Facebook").AddComponent(typeof(RunewarFacebook));
			new GameObject("AdMob").AddComponent(typeof(AdMobPluginControl));
			// Cleared so the last check proves that LogOut loaded the splash.
			Application.loadedLevelName = string.Empty;
			
			point.LogOut();
			
			string[] stored = File.ReadAllLines(PlayerPrefs.FILE);
			Assert.DoesNotContain(stored, line => line.StartsWith("userID=") || line.StartsWith("loginToken="));
			Assert.Contains("guestID=guest-1", stored);
			Assert.Contains("SERVICE_URL=" + Utils.SERVICE_URL, stored);
			Assert.Contains(stored, line => line.StartsWith("BGM_ON="));
			Assert.Equal(string.Empty, PlayerPrefs.GetString("userID", string.Empty));
			Assert.True(Loading.instance == null);
			// The local reference compares equal to null only because its object was destroyed.
			Assert.True(loading == null);
			Assert.True(RunewarFacebook.instance == null);
			Assert.True(AdMobPluginControl.instance == null);
			Assert.True(GameInitPoint.instance == null);
			Assert.Equal("_RunewarLoadSplashScene", Application.loadedLevelName);
		}
	}
}
