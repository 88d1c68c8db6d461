/*
 * Sets up game-wide state when its GameObject wakes. It records itself as the static instance and
 * keeps the object across scene loads. It then reads saved credentials, sound and URL settings,
 * attaches a ServiceConnector pointed at the loaded service URL, builds the character and item
 * lookup tables, and picks a default five-character party. Each SDK is started only while its
 * static flag is unset, and SavePrefs writes the same PlayerPrefs keys that LoadPrefs reads. Most
 * of this state is static, so it outlives the component and is shared with any later instance,
 * while LogOut clears the saved credentials, destroys this object and reloads the splash scene,
 * optionally after a loading fade.
 */
using UnityEngine;
using System.Collections.Generic;
using RuneWar;
using P31RestKit;

public class GameInitPoint : MonoBehaviour{
	
	/// <summary>
	/// Set in Awake to this component and overwritten by each later GameInitPoint that wakes, so it
	/// points to the most recent one.
	/// </summary>
	public static GameInitPoint instance = null;
	
	/// <summary>
	/// Matches the five entries of the default party built in Awake.
	/// </summary>
	public const int CHARACTER_ARRAY_SIZE = 5;
	/// <summary>
	/// Static, so a party chosen earlier survives scene reloads; a new instance's Awake fills it
	/// only while it is still null.
	/// </summary>
	public static ChosenCharacters chosenCharacters;
	
	/// <summary>
	/// Loaded from and saved to PlayerPrefs; IsSync treats the player as logged in only when this
	/// and loginToken are both non-empty.
	/// </summary>
	public static string userID = string.Empty;
	public static string loginToken = string.Empty;
	/// <summary>
	/// Persisted under the "guestID" key by LoadPrefs and SavePrefs; nothing else in this class
	/// reads it.
	/// </summary>
	public static string guestID = string.Empty;
	public static bool isGuest = false;
	
	public static int heart = 0;
	public static int gold = 0;
	public static int crystal = 0;

	public static bool isShownNotice = false;
	
	/// <summary>
	/// The readonly modifier fixes only the dictionary reference; entries can still be added and
	/// removed, and every instance shares the same dictionaries.
	/// </summary>
	public static readonly Dictionary<string, string> playerNames = new Dictionary<string, string>();
	public static readonly Dictionary<string, Texture> playerPhotos = new Dictionary<string, Texture>();
	
	/// <summary>
	/// Replaced on every Awake with a ServiceConnector added to the waking object, and read through
	/// the Service property.
	/// </summary>
	protected static ServiceConnector service = null;
	
	/// <summary>
	/// Public, so Unity serializes it and it can be set in the Inspector; nothing in this class
	/// reads it.
	/// </summary>
	public string leaderFlagPrototype = string.Empty;
	/// <summary>
	/// Built by InitCharacters as a map from name key to ChosenCharacter; Awake's default party
	/// looks up the tier-one keys.
	/// </summary>
	protected Dictionary<string, ChosenCharacter> characterPrototypes;
	/// <summary>
	/// Built by InitItems as a map from item key to a prototype name string.
	/// </summary>
	protected Dictionary<string, string> itemPrototypes;
	
	/// <summary>
	/// Static guards, so each SDK block runs only for the first GameInitPoint that wakes; later
	/// instances, such as one in a reloaded scene, skip it.
	/// </summary>
	protected static bool isInitIAP = false;
	protected static bool isInitTapjoy = false;
	protected static bool isInitFlurry = false;
	protected static bool isInitCB = false;
	
	/// <summary>
	/// Order matters here. LoadPrefs must run before the ServiceConnector is configured because it
	/// may replace Utils.SERVICE_URL with a saved value. InitCharacters must run before the default
	/// party reads characterPrototypes.
	/// </summary>
	void Awake() {

		// 인스턴스 설정
		instance = gameObject.GetComponent(typeof(GameInitPoint)) as GameInitPoint;
		// Keeps this object, and so the ServiceConnector added to it, alive across scene loads
		// until OnLoggedOut destroys it.
		DontDestroyOnLoad(gameObject);
		
		// 환경설정 로드
		LoadPrefs();
		
		// 서비스 설정
		service = gameObject.AddComponent(typeof(ServiceConnector)) as ServiceConnector;
		// Read after LoadPrefs, so a SERVICE_URL saved in PlayerPrefs takes precedence over the
		// built-in one.
		service.serviceUrl = Utils.SERVICE_URL;		
		
		// 캐릭터 설정
		InitCharacters();
		InitItems();
		if(chosenCharacters == null) {
			// Each indexer lookup throws KeyNotFoundException if its key is absent, so these five
			// tier-one names must stay in InitCharacters. The resulting array order is Archer 0,
			// Witch 1, Fighter 2, Warrior 3, Knight 4.
			chosenCharacters = new ChosenCharacters(new ChosenCharacter[]{ characterPrototypes["Archer"], characterPrototypes["Witch"], characterPrototypes["Fighter"], characterPrototypes["Warrior"], characterPrototypes["Knight"]});
			// Index 4 in the array above is the Knight prototype, so the Knight leads by default.
			chosenCharacters.leaderIndex = 4;
		}
		
		// IAP 초기화
		if(!isInitIAP) {
			// The flag is set only after the init call returns, so it records a completed start
			// for every later Awake.
			IAP.init("YOUR_IAP_PUBLIC_KEY");
			isInitIAP = true;
			Utils.Log("IAP initialized.");
		}
		
		// 탭죠이 초기화
		if(!isInitTapjoy) {
			TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
			isInitTapjoy = true;
			Utils.Log("Tapjoy initialized.");
		}
		
		// 플러리 초기화
		if(!isInitFlurry) {
			FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false, false);
			// User ID "0" is also what OnLoggedOut sets, so a fresh start and a logged-out session
			// report the same value.
			FlurryAndroid.setUserID("0");
			isInitFlurry = true;
			Utils.Log("Flurry initialized.");
		}
		
		// 차트부스트 초기화
		if(!isInitCB) {
			ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", true);
			isInitCB = true;
			Utils.Log("Chart Boost initialized.");
		}
	}
	
	/// <summary>
	/// The null checks come first so that Length is never read on a null string; an empty ID or
	/// token counts as not synced.
	/// </summary>
	public static bool IsSync() { return userID != null && loginToken != null && userID.Length > 0 && loginToken.Length > 0; }
	
	/// <summary>
	/// Builds 30 prototypes in six tiers, each with the same five classes in the order knight,
	/// fighter, warrior, archer, witch. controllerPrefabIndex is tier index times 5 plus class
	/// position; for example, Archer03 has tier index 2 and class 3, giving 2*5+3 = 13. Tier one
	/// uses bare names such as "Knight", and later tiers add a two-digit suffix.
	/// </summary>
	public void InitCharacters(){

		// A fresh dictionary on each call, so calling this again replaces the table instead of
		// hitting duplicate-key errors from Add.
		characterPrototypes = new Dictionary<string, ChosenCharacter>();
		
		// Created through ScriptableObject.CreateInstance, because Unity requires that for
		// ScriptableObject types instead of new.
		ChosenCharacter c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-01-portrait";
		c.controllerIconPrototype = "character-knight-01-icon";
		c.controllerPrefabIndex = 0;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;
		// Writes through the CharacterPrototypes property, which returns the dictionary assigned
		// above; Add throws on a repeated key.
		CharacterPrototypes.Add("Knight", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-01-portrait";
		c.controllerIconPrototype = "character-fighter-01-icon";
		c.controllerPrefabIndex = 1;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Fighter", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-01-portrait";
		c.controllerIconPrototype = "character-warrior-01-icon";
		c.controllerPrefabIndex = 2;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Warrior", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-01-portrait";
		c.controllerIconPrototype = "character-archer-01-icon";
		c.controllerPrefabIndex = 3;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Archer", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-01-portrait";
		c.controllerIconPrototype = "character-witch-01-icon";
		c.controllerPrefabIndex = 4;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Witch", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-02-portrait";
		c.controllerIconPrototype = "character-knight-02-icon";
		c.controllerPrefabIndex = 5;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;
		CharacterPrototypes.Add("Knight02", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-02-portrait";
		c.controllerIconPrototype = "character-fighter-02-icon";
		c.controllerPrefabIndex = 6;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Fighter02", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-02-portrait";
		c.controllerIconPrototype = "character-warrior-02-icon";
		c.controllerPrefabIndex = 7;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Warrior02", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-02-portrait";
		c.controllerIconPrototype = "character-archer-02-icon";
		c.controllerPrefabIndex = 8;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Archer02", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-02-portrait";
		c.controllerIconPrototype = "character-witch-02-icon";
		c.controllerPrefabIndex = 9;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Witch02", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-03-portrait";
		c.controllerIconPrototype = "character-knight-03-icon";
		c.controllerPrefabIndex = 10;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;
		CharacterPrototypes.Add("Knight03", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-03-portrait";
		c.controllerIconPrototype = "character-fighter-03-icon";
		c.controllerPrefabIndex = 11;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Fighter03", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-03-portrait";
		c.controllerIconPrototype = "character-warrior-03-icon";
		c.controllerPrefabIndex = 12;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Warrior03", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-03-portrait";
		c.controllerIconPrototype = "character-archer-03-icon";
		c.controllerPrefabIndex = 13;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Archer03", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-03-portrait";
		c.controllerIconPrototype = "character-witch-03-icon";
		c.controllerPrefabIndex = 14;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Witch03", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-04-portrait";
		c.controllerIconPrototype = "character-knight-04-icon";
		c.controllerPrefabIndex = 15;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;
		CharacterPrototypes.Add("Knight04", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-04-portrait";
		c.controllerIconPrototype = "character-fighter-04-icon";
		c.controllerPrefabIndex = 16;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Fighter04", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-04-portrait";
		c.controllerIconPrototype = "character-warrior-04-icon";
		c.controllerPrefabIndex = 17;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Warrior04", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-04-portrait";
		c.controllerIconPrototype = "character-archer-04-icon";
		c.controllerPrefabIndex = 18;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Archer04", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-04-portrait";
		c.controllerIconPrototype = "character-witch-04-icon";
		c.controllerPrefabIndex = 19;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Witch04", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-05-portrait";
		c.controllerIconPrototype = "character-knight-05-icon";
		c.controllerPrefabIndex = 20;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;
		CharacterPrototypes.Add("Knight05", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-05-portrait";
		c.controllerIconPrototype = "character-fighter-05-icon";
		c.controllerPrefabIndex = 21;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Fighter05", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-05-portrait";
		c.controllerIconPrototype = "character-warrior-05-icon";
		c.controllerPrefabIndex = 22;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Warrior05", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-05-portrait";
		c.controllerIconPrototype = "character-archer-05-icon";
		c.controllerPrefabIndex = 23;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Archer05", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-05-portrait";
		c.controllerIconPrototype = "character-witch-05-icon";
		c.controllerPrefabIndex = 24;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.7f;		
		CharacterPrototypes.Add("Witch05", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-knight-06-portrait";
		c.controllerIconPrototype = "character-knight-06-icon";
		c.controllerPrefabIndex = 25;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		// Tier six uses a scale of 0.63 instead of the 0.7 used by tiers one to five.
		c.defaultScale = 0.63f;
		CharacterPrototypes.Add("Knight06", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-fighter-06-portrait";
		c.controllerIconPrototype = "character-fighter-06-icon";
		c.controllerPrefabIndex = 26;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.63f;
		CharacterPrototypes.Add("Fighter06", c);
		
		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-warrior-06-portrait";
		c.controllerIconPrototype = "character-warrior-06-icon";
		c.controllerPrefabIndex = 27;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.63f;
		CharacterPrototypes.Add("Warrior06", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-archer-06-portrait";
		c.controllerIconPrototype = "character-archer-06-icon";
		c.controllerPrefabIndex = 28;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.63f;
		CharacterPrototypes.Add("Archer06", c);

		c = ScriptableObject.CreateInstance(typeof(ChosenCharacter)) as ChosenCharacter;
		c.controllerPortraitPrototype = "character-witch-06-portrait";
		c.controllerIconPrototype = "character-witch-06-icon";
		c.controllerPrefabIndex = 29;
		c.controllerLevel = 1;
		c.controllerGrade = Character.Controller.ClassGrade.CLASS_GRADE_C;
		c.defaultScale = 0.63f;
		CharacterPrototypes.Add("Witch06", c);
	}
	
	/// <summary>
	/// Rebuilds the table from scratch on each call. Keys are case-sensitive, so "gold" and
	/// "crystal" must be looked up in lower case, unlike the other keys.
	/// </summary>
	public void InitItems() {
		itemPrototypes = new Dictionary<string, string>();
		itemPrototypes.Add("CombatAtk01", "item_combat_atk01");
		itemPrototypes.Add("CombatAtk02", "item_combat_atk02");
		itemPrototypes.Add("CombatAtk03", "item_combat_atk03");
		itemPrototypes.Add("CombatHp01", "item_combat_hp01");
		itemPrototypes.Add("CombatHp02", "item_combat_hp02");
		itemPrototypes.Add("CombatHp03", "item_combat_hp03");
		itemPrototypes.Add("CombatTurn01", "item_combat_turn01");
		itemPrototypes.Add("CombatTurn02", "item_combat_turn02");
		itemPrototypes.Add("CombatTurn03", "item_combat_turn03");
		itemPrototypes.Add("BlackRune", "item_blackrune");
		itemPrototypes.Add("gold", "item_gold");
		itemPrototypes.Add("crystal", "item_crystal");
		itemPrototypes.Add("Chest01", "item_chest_item_wooden");
		itemPrototypes.Add("Chest02", "item_chest_item_golden");
		itemPrototypes.Add("Chest03", "item_chest_item_diamond");
		itemPrototypes.Add("ChestGold01", "item_chest_gold");
		itemPrototypes.Add("ChestCrystal01", "item_chest_crystal");
		itemPrototypes.Add("ChestGoldCrystal01", "item_chest_gold_crystal");
	}
	
	/// <summary>
	/// Each read passes the current value as its default, so a stored key overrides that value and
	/// a missing key leaves it unchanged; credentials and guestID fall back to empty strings. It
	/// touches SoundManager's managers, so they must exist before Awake runs.
	/// </summary>
	public static void LoadPrefs() {
		userID = PlayerPrefs.GetString("userID", string.Empty);
		loginToken = PlayerPrefs.GetString("loginToken", string.Empty);	
		
		// Stored as 1 for on and 0 for off. A missing key defaults to 1, so sound starts unmuted,
		// and only a stored 0 mutes it.
		SoundManager.bgmManager.isMute = PlayerPrefs.GetInt("BGM_ON", 1) == 0;
		SoundManager.sfxManager.isMute = PlayerPrefs.GetInt("SFX_ON", 1) == 0;
		
		Utils.DOWNLOAD_URL = PlayerPrefs.GetString("DOWNLOAD_URL", Utils.DOWNLOAD_URL);
		Utils.SERVICE_URL = PlayerPrefs.GetString("SERVICE_URL", Utils.SERVICE_URL);
		Utils.ICON_URL = PlayerPrefs.GetString("ICON_URL", Utils.ICON_URL);
		Utils.FANPAGE_URL = PlayerPrefs.GetString("FANPAGE_URL", Utils.FANPAGE_URL);
		Utils.NOTICE_URL = PlayerPrefs.GetString("NOTICE_URL", Utils.NOTICE_URL);
		Utils.ACHIEVEMENT_URL = PlayerPrefs.GetString("ACHIEVEMENT_URL", Utils.ACHIEVEMENT_URL);
		Utils.SHOP_URL = PlayerPrefs.GetString("SHOP_URL", Utils.SHOP_URL);
		
		guestID = PlayerPrefs.GetString("guestID", string.Empty);
	}
	
	/// <summary>
	/// Credentials are updated only when both arguments are non-empty; with the empty defaults,
	/// only the sound, URL and guestID settings are written. Arguments must be non-null because
	/// Length is read without a check. The parameters shadow the static fields, which is why the
	/// class-qualified names are used below.
	/// </summary>
	public static void SavePrefs(string userID = "", string loginToken = "") {
		if(userID.Length > 0 && loginToken.Length > 0) {
			// The assignment updates the static field and stores the same value in one expression.
			PlayerPrefs.SetString("userID", GameInitPoint.userID = userID);
			PlayerPrefs.SetString("loginToken", GameInitPoint.loginToken = loginToken);
		}
		PlayerPrefs.SetInt("BGM_ON", SoundManager.bgmManager.isMute ? 0 : 1);
		PlayerPrefs.SetInt("SFX_ON", SoundManager.sfxManager.isMute ? 0 : 1);
		PlayerPrefs.SetString("DOWNLOAD_URL", Utils.DOWNLOAD_URL);	
		PlayerPrefs.SetString("SERVICE_URL", Utils.SERVICE_URL);
		PlayerPrefs.SetString("ICON_URL", Utils.ICON_URL);
		PlayerPrefs.SetString("FANPAGE_URL", Utils.FANPAGE_URL);
		PlayerPrefs.SetString("NOTICE_URL", Utils.NOTICE_URL);
		PlayerPrefs.SetString("ACHIEVEMENT_URL", Utils.ACHIEVEMENT_URL);
		PlayerPrefs.SetString("SHOP_URL", Utils.SHOP_URL);
		PlayerPrefs.SetString("guestID", guestID);
		// Flushes to storage now instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}
	
	public static ServiceConnector Service { get { return service; }}
	/// <summary>
	/// Returns the live dictionary, so callers that change it change the shared table.
	/// </summary>
	public Dictionary<string, ChosenCharacter> CharacterPrototypes { get { return characterPrototypes; } }
	public Dictionary<string, string> ItemPrototypes { get { return itemPrototypes; } }
	
	/// <summary>
	/// With a Loading screen present, the teardown is deferred to its onFadeIn callback so that it
	/// happens after the fade; without one, it runs at once with a null owner.
	/// </summary>
	public void LogOut() {
		if(Loading.instance != null) {
			Loading.instance.onFadeIn = OnLoggedOut;
			Loading.instance.FadeIn();
		}
		else {
			OnLoggedOut(null);
		}
	}
	
	/// <summary>
	/// Removes the saved credentials but leaves the static userID and loginToken fields as they
	/// are, along with other static state such as chosenCharacters and the SDK flags.
	/// </summary>
	protected void OnLoggedOut(Loading owner) {
		PlayerPrefs.DeleteKey("userID");
		PlayerPrefs.DeleteKey("loginToken");
		PlayerPrefs.Save();
		FlurryAndroid.setUserID("0");		
		
		// A null owner means LogOut ran without a Loading screen, so there is no loading object to
		// destroy.
		if(owner != null) DestroyObject(owner.gameObject);
		if(RunewarFacebook.instance != null) DestroyObject(RunewarFacebook.instance.gameObject);
		if(AdMobPluginControl.instance != null) DestroyObject(AdMobPluginControl.instance.gameObject);
		// Destroying this object is needed because DontDestroyOnLoad would otherwise carry it into
		// the next scene.
		DestroyObject(gameObject);
		// Loads the splash scene by name, so that scene must be included in the build settings.
		Application.LoadLevel("_RunewarLoadSplashScene");
	}
}
