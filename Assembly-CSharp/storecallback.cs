/*
 * Runs a store screen. On Start it writes default save data into PlayerPrefs for any missing key.
 * Every frame, Update copies the coin, star and bomb counts and the owned-item locks back onto the
 * screen. PlayerPrefs is the shared state: "itemdata" is a comma list of owned names, each item's
 * stats are a comma-separated string stored under its own name, the equip slots are "equipweapon",
 * "equipdragon" and "equipdraco", and the currencies are "bdcoins" and "coinstar". A selector sets
 * an index field, and a coroutine then opens that item's banner 0.2 s later; the banner's buy,
 * equip and upgrade buttons act on that index, so it must be set first. The PauseCollider's z is
 * moved between 1, -6 and -8.5 as banners and dialogs open and close.
 */
using System.Collections.Generic;
using System.Text;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using SmoothMoves;
using System.Collections;
using Extensions = UnityScript.Lang.Extensions;

[System.Serializable]
public class storecallback : MonoBehaviour
{
	public SpriteText[] itemCountText;
	public SpriteText[] WeaponDamageT;
	public SpriteText[] DragonDamageT;
	public SpriteText[] UpgradeCostText;
	public SpriteText[] weaponPorfileT;
	public SpriteText[] dragonProfileT;
	public SpriteText[] summonsProfileT;
	public SpriteText[] eggProfileT;
	public SpriteText[] bombPriceT;
	/// <summary>
	/// Coin price of one bomb, set in Start to 100 times the "mapload" value; for example, mapload
	/// 3 gives 300.
	/// </summary>
	private int bombprice;
	private int mapclear;
	/// <summary>
	/// Coin cost of one ability reroll; AbilityChange checks it and AbilityChangeOk deducts it.
	/// </summary>
	private int attriprice = 10000;
	/// <summary>
	/// Star price per summons. It is indexed by summonsNumber, in step with summonsbutton and
	/// summonsKey.
	/// </summary>
	public int[] summonsprice;
	public UIButton[] summonsbutton;
	/// <summary>
	/// An active key object marks the summons at that index as not owned; ItemCheck sets it each
	/// frame from ItemData.
	/// </summary>
	public GameObject[] summonsKey;
	public GameObject[] summonsSprite;
	public GameObject[] eggSprite;
	/// <summary>
	/// Coin price per weapon, indexed by ItemNumber in step with weaponbutton and weaponKey.
	/// </summary>
	public int[] weaponprice;
	public UIButton[] weaponbutton;
	/// <summary>
	/// An active key marks the weapon as locked, and both buying and upgrading branch on it.
	/// </summary>
	public GameObject[] weaponKey;
	public GameObject[] weaponSprite;
	/// <summary>
	/// Coin price per dragon, indexed by dragonNumber in step with dragonbutton and dragonKey.
	/// </summary>
	public int[] dragonprice;
	public UIButton[] dragonbutton;
	public GameObject[] dragonKey;
	public GameObject[] dragonSprite;
	/// <summary>
	/// Indexed like dragonSprite: DragonSpriteOn plays dragonBones[i] for the matching
	/// dragonSprite[i].
	/// </summary>
	public BoneAnimation[] dragonBones;
	public GameObject itembanner;
	public GameObject itembanner_D;
	public GameObject itembanner_S;
	public GameObject itembanner_B;
	public GameObject itembanner_E;
	/// <summary>
	/// Object carrying the maploading_S_T component that Escape uses to leave the store.
	/// </summary>
	public GameObject callBack;
	public GameObject inAppBanner;
	public GameObject goCash;
	public SpriteText goCashText;
	public GameObject goCashClose;
	/// <summary>
	/// Records which dialog GoCashOpen showed, as "upgrade", "abillitybuy" or "cashopen", so that
	/// GoCash knows what its confirm button does.
	/// </summary>
	private string goCashString;
	public GameObject[] reviewPannel;
	/// <summary>
	/// Its z depth is set to 1 when nothing is open, -6 behind a banner, and -8.5 behind a dialog
	/// or the upgrade effect.
	/// </summary>
	public GameObject PauseCollider;
	/// <summary>
	/// Index 0 is the weapon banner, 1 the dragon banner and 2 the summons banner; Equipbutton
	/// follows the same order.
	/// </summary>
	public GameObject[] Buybutton;
	public GameObject[] Equipbutton;
	/// <summary>
	/// bombCount, totalCoin and coinStar are reloaded from PlayerPrefs in each Update. Purchases
	/// subtract from these cached copies, so a price is charged against the value read on the
	/// latest frame.
	/// </summary>
	private int bombCount;
	private int potionCount;
	private int shieldCount;
	private int passCount;
	private int totalCoin;
	private int coinStar;
	/// <summary>
	/// Index of the equipped weapon within weaponbutton, found by name in DragonWeaponChange.
	/// </summary>
	private int WeaponNumber;
	private int playerNumber;
	private Knight _knigth;
	private StoreKitCallback _StoreKitCallback;
	private int drocofullopen;
	/// <summary>
	/// Four tab panels: 0 rifle, 1 throw, 2 summons and 3 dragon. The panel at z 0 is the one
	/// shown, which is how EquipCheck tells which tab is open.
	/// </summary>
	public GameObject[] TapPanel;
	public GameObject equiptext;
	public GameObject equiptext_B;
	public GameObject taplight;
	public GameObject bombEffect;
	/// <summary>
	/// Cleared when a bomb purchase starts and set again by BombEffect or by the dialog paths, so a
	/// second tap during the 0.5 s effect does nothing.
	/// </summary>
	private bool buybombControl = true;
	public GameObject upgradeEffect;
	public GameObject[] storeSound;

	/// <summary>
	/// Owned item names loaded from "itemdata". The default string begins with a comma, so its
	/// first entry is an empty string.
	/// </summary>
	public Array ItemData = new Array();

	/// <summary>
	/// PlayerPrefs key that ItemALoad and ItemASave read and write. The buy callbacks also reassign
	/// it to whatever item they handle.
	/// </summary>
	public string ItemName;

	public int ItemNumber;

	public int summonsNumber;

	/// <summary>
	/// Threshold out of 1000 for an egg: a roll from 1 to 1000 that is below this value wins a
	/// summons instead of gold.
	/// </summary>
	public int eggDrop;

	public int eggPrice;

	/// <summary>
	/// Roll from 1 to 1000 made in EggDrop and compared with eggDrop.
	/// </summary>
	private int DropChance_egg;

	/// <summary>
	/// Fields of the selected dragon's save string: [0] attack, [1] life recovery, [2] mana
	/// recovery, [3] upgrade level, [4] tier, [5] base cost.
	/// </summary>
	public Array DragonData = new Array();

	public string DragonName;

	public int dragonNumber;

	/// <summary>
	/// Fields of the selected weapon's save string: [0] attack, [1] poison bonus, [2] life
	/// recovery, [3] mana recovery, [4] upgrade level from 0 to 10, [5] attribute code from 0 to 4,
	/// [6] tier, [7] base cost.
	/// </summary>
	public Array ItemAttri = new Array();

	/// <summary>
	/// _AttributeP, _liferecoveryP and _ManarecoveryP are percent thresholds. Upgrade compares each
	/// against its own roll from 1 to 100 and succeeds when the roll is below the threshold.
	/// </summary>
	public int _AttributeP;

	public int _liferecoveryP;

	public int _ManarecoveryP;

	/// <summary>
	/// Animation on the egg; EggAttack and Eggidle do nothing while it is null.
	/// </summary>
	public BoneAnimation aniclip;


	/// <summary>
	/// Caches the Knight on this object and the StoreKitCallback found by object name. Later
	/// methods use both without checking them.
	/// </summary>
	public virtual void Awake ()
	{
		_knigth = (Knight)this.GetComponent("Knight");
		_StoreKitCallback = (StoreKitCallback)GameObject.Find("StoreKitCallback").GetComponent("StoreKitCallback");
	}

	/// <summary>
	/// Each default is written only when its key is absent, so existing saves are kept and only
	/// missing entries are filled in.
	/// </summary>
	public virtual void Start ()
	{
		// Weapon string layout: attack, poison bonus, life recovery, mana recovery, upgrade level,
		// attribute, tier, base cost. The Musket starts at attack 30, tier 1, cost 40000.
		if (!PlayerPrefs.HasKey("Musket"))
		{
			PlayerPrefs.SetString("Musket", "30,0,0,0,0,0,1,40000");
		}
		if (!PlayerPrefs.HasKey("Scout"))
		{
			PlayerPrefs.SetString("Scout", "50,0,0,0,0,0,2,50000");
		}
		if (!PlayerPrefs.HasKey("CrossBow"))
		{
			PlayerPrefs.SetString("CrossBow", "80,0,0,0,0,0,3,70000");
		}
		if (!PlayerPrefs.HasKey("Sniper"))
		{
			PlayerPrefs.SetString("Sniper", "120,0,0,0,0,0,4,120000");
		}
		if (!PlayerPrefs.HasKey("Repeater"))
		{
			PlayerPrefs.SetString("Repeater", "150,0,0,0,0,0,5,240000");
		}
		if (!PlayerPrefs.HasKey("HandCannon"))
		{
			PlayerPrefs.SetString("HandCannon", "170,0,0,0,0,0,6,400000");
		}
		if (!PlayerPrefs.HasKey("Monster"))
		{
			PlayerPrefs.SetString("Monster", "200,0,0,0,0,0,7,600000");
		}
		if (!PlayerPrefs.HasKey("DragonBreath"))
		{
			PlayerPrefs.SetString("DragonBreath", "250,0,0,0,0,0,8,900000");
		}
		if (!PlayerPrefs.HasKey("IronAxe"))
		{
			PlayerPrefs.SetString("IronAxe", "60,0,0,0,0,0,1,50000");
		}
		if (!PlayerPrefs.HasKey("HunterAxe"))
		{
			PlayerPrefs.SetString("HunterAxe", "100,0,0,0,0,0,2,60000");
		}
		if (!PlayerPrefs.HasKey("BattleHammer"))
		{
			PlayerPrefs.SetString("BattleHammer", "160,0,0,0,0,0,3,80000");
		}
		if (!PlayerPrefs.HasKey("SavageAxe"))
		{
			PlayerPrefs.SetString("SavageAxe", "240,0,0,0,0,0,4,150000");
		}
		if (!PlayerPrefs.HasKey("Destroyer"))
		{
			PlayerPrefs.SetString("Destroyer", "300,0,0,0,0,0,5,300000");
		}
		if (!PlayerPrefs.HasKey("EagleMace"))
		{
			PlayerPrefs.SetString("EagleMace", "340,0,0,0,0,0,6,500000");
		}
		if (!PlayerPrefs.HasKey("Slayer"))
		{
			PlayerPrefs.SetString("Slayer", "400,0,0,0,0,0,7,750000");
		}
		if (!PlayerPrefs.HasKey("DragonSmash"))
		{
			PlayerPrefs.SetString("DragonSmash", "500,0,0,0,0,0,8,1200000");
		}
		// Dragon string layout: attack, life recovery, mana recovery, upgrade level, tier, base
		// cost. It has six fields, unlike the weapons' eight.
		if (!PlayerPrefs.HasKey("BronzeDragon"))
		{
			PlayerPrefs.SetString("BronzeDragon", "200,10,100,0,1,50000");
		}
		if (!PlayerPrefs.HasKey("RedDragon"))
		{
			PlayerPrefs.SetString("RedDragon", "400,20,200,0,2,120000");
		}
		if (!PlayerPrefs.HasKey("BlueDragon"))
		{
			PlayerPrefs.SetString("BlueDragon", "700,40,400,0,3,350000");
		}
		if (!PlayerPrefs.HasKey("FlyingMachine"))
		{
			PlayerPrefs.SetString("FlyingMachine", "800,50,500,0,3,400000");
		}
		if (!PlayerPrefs.HasKey("BlackDragon"))
		{
			PlayerPrefs.SetString("BlackDragon", "1000,60,600,0,4,600000");
		}
		// The equip and owned-item defaults: the Musket, the Bronze Dragon and the Chicken start
		// owned and equipped.
		if (!PlayerPrefs.HasKey("equipweapon"))
		{
			PlayerPrefs.SetString("equipweapon", "Musket");
		}
		if (!PlayerPrefs.HasKey("weapontype"))
		{
			PlayerPrefs.SetString("weapontype", "rifle");
		}
		if (!PlayerPrefs.HasKey("itemdata"))
		{
			PlayerPrefs.SetString("itemdata", ",Musket,BronzeDragon,Chicken");
		}
		if (!PlayerPrefs.HasKey("equipdragon"))
		{
			PlayerPrefs.SetString("equipdragon", "BronzeDragon");
		}
		// The Chicken is seeded only when "dracoevent" is also absent. After the first run, an
		// unequip that deleted "equipdraco" is not undone on the next start.
		if (!PlayerPrefs.HasKey("equipdraco") && !PlayerPrefs.HasKey("dracoevent"))
		{
			PlayerPrefs.SetString("equipdraco", "Chicken");
		}
		if (!PlayerPrefs.HasKey("dracoevent"))
		{
			PlayerPrefs.SetString("dracoevent", "gift");
		}
		if (!PlayerPrefs.HasKey("BombCount"))
		{
			PlayerPrefs.SetInt("BombCount", 10);
		}
		if (!PlayerPrefs.HasKey("bdcoins"))
		{
			PlayerPrefs.SetInt("bdcoins", 15000);
		}
		if (!PlayerPrefs.HasKey("coinstar"))
		{
			PlayerPrefs.SetInt("coinstar", 100);
		}
		if (!PlayerPrefs.HasKey("Stamina"))
		{
			PlayerPrefs.SetInt("Stamina", 5);
		}
		if (!PlayerPrefs.HasKey("mapload"))
		{
			PlayerPrefs.SetInt("mapload", 1);
		}
		// Hides every tab, then moves tab 0 to z 0 so that EquipCheck treats the rifle tab as the
		// open one.
		this.StartCoroutine("tapPanelfalse");
		this.TapPanel[0].SetActiveRecursively(true);
		Vector3 x;
		x = this.TapPanel[0].transform.position;
		x.z = 0;
		this.TapPanel[0].transform.position = x;
		// ItemLoad must run before the first Update, because ItemCheck and BuyItem walk ItemData.
		this.ItemLoad();
		this.ReviewCheck();
		this.mapclear = PlayerPrefs.GetInt("mapload");
		// For example, a mapload of 4 sets the bomb price to 400 coins, shown on both bomb price
		// labels.
		this.bombprice = this.mapclear * 100;
		this.bombPriceT[0].Text = RuntimeServices.op_Addition(string.Empty, this.bombprice);
		this.bombPriceT[1].Text = RuntimeServices.op_Addition(string.Empty, this.bombprice);
	}

	/// <summary>
	/// Shows the review panel when another part of the game has set the "reviewopen" flag, and puts
	/// the collider behind it at banner depth.
	/// </summary>
	public virtual void ReviewCheck ()
	{
		if (PlayerPrefs.HasKey("reviewopen"))
		{
			this.reviewPannel[0].SetActiveRecursively(true);
			Vector3 x;
			x = this.PauseCollider.transform.position;
			x.z = -6F;
			this.PauseCollider.transform.position = x;
		}
	}

	/// <summary>
	/// Sets "onereview" and removes "reviewopen", so the prompt does not return. It then starts the
	/// thank-you reward and opens the store listing with Application.OpenURL.
	/// </summary>
	public virtual void ReviewWrite ()
	{
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -8.5F;
		this.PauseCollider.transform.position = x;
		PlayerPrefs.SetInt("onereview", 1);
		PlayerPrefs.DeleteKey("reviewopen");
		StartCoroutine("ReviewThank");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.storegame");
	}

	/// <summary>
	/// Sets the same flags as ReviewWrite but gives no reward, then returns the collider to its
	/// idle depth of 1.
	/// </summary>
	public virtual void ReviewCancle ()
	{
		PlayerPrefs.SetInt("onereview", 1);
		PlayerPrefs.DeleteKey("reviewopen");
		this.reviewPannel[0].SetActiveRecursively(false);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = 1;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// After 1 s it swaps to the thank-you panel. After 2 s more it sets the coins to the cached
	/// total plus 25000; for example, 15000 becomes 40000.
	/// </summary>
	public virtual IEnumerator ReviewThank ()
	{
		yield return new WaitForSeconds(1F);
		this.reviewPannel[0].SetActiveRecursively(false);
		this.reviewPannel[1].SetActiveRecursively(true);
		yield return new WaitForSeconds(2F);
		PlayerPrefs.SetInt("bdcoins", this.totalCoin + 25000);
		this.reviewPannel[1].SetActiveRecursively(false);
		Vector3 p;
		p = this.PauseCollider.transform.position;
		p.z = 1;
		this.PauseCollider.transform.position = p;
	}

	/// <summary>
	/// Runs every frame: reloads the counters from PlayerPrefs, refreshes every label, reruns the
	/// ownership and equip checks, and handles the Escape key.
	/// </summary>
	public virtual void Update ()
	{
		this.bombCount = PlayerPrefs.GetInt("BombCount");
		this.totalCoin = PlayerPrefs.GetInt("bdcoins");
		this.coinStar = PlayerPrefs.GetInt("coinstar");
		this.itemCountText[0].Text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("BombCount"));
		this.itemCountText[3].Text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("BombCount"));
		this.itemCountText[1].Text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("bdcoins"));
		this.itemCountText[2].Text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("coinstar"));
		// The profile titles take the button name at the current index, so ItemNumber,
		// dragonNumber and summonsNumber must stay in range for their arrays.
		this.weaponPorfileT[0].Text = RuntimeServices.op_Addition(string.Empty, this.weaponbutton[this.ItemNumber].name);
		this.dragonProfileT[0].Text = RuntimeServices.op_Addition(string.Empty, this.dragonbutton[this.dragonNumber].name);
		this.summonsProfileT[0].Text = RuntimeServices.op_Addition(string.Empty, this.summonsbutton[this.summonsNumber].name);
		// ItemCheck, EquipCheck and DelItem are started by name on every frame, keeping the lock
		// keys, the equip marker and ItemData in step with PlayerPrefs.
		this.StartCoroutine("ItemCheck");
		this.StartCoroutine("EquipCheck");
		this.StartCoroutine("DelItem");
		// Escape goes back to the map only when no dialog, review panel or banner is open.
		// Otherwise the branches below close the topmost layer: the gold dialog first, then the
		// review panel, then the banners.
		if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && !this.reviewPannel[0].active && !this.itembanner.active && !this.itembanner_D.active && !this.itembanner_S.active && !this.itembanner_B.active && !this.itembanner_E.active && !this.inAppBanner.active)
		{
			((maploading_S_T)this.callBack.GetComponent(typeof(maploading_S_T))).map();
			// Stopping before starting restarts the 0.2 s timer on a repeated press instead of
			// running a second copy.
			this.StopCoroutine("EscapePannelOff");
			this.StartCoroutine("EscapePannelOff");
		}
		else
		{
			if (Input.GetKeyUp(KeyCode.Escape) && this.goCash.active == true)
			{
				this.GoCashOff();
			}
			else
			{
				if (Input.GetKeyUp(KeyCode.Escape) && this.reviewPannel[0].active == true)
				{
					this.ReviewCancle();
				}
				else
				{
					// The weapon and dragon banners ignore Escape while the upgrade effect is
					// playing, so the effect can finish and UpgradeEffectOff can restore the
					// depth.
					if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && this.itembanner.active == true && !this.upgradeEffect.active)
					{
						this.buy_close();
					}
					else
					{
						if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && this.itembanner_D.active == true && !this.upgradeEffect.active)
						{
							this.buy_close();
						}
						else
						{
							if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && this.itembanner_S.active == true)
							{
								this.buy_close();
							}
							else
							{
								if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && this.itembanner_B.active == true)
								{
									this.buy_close();
								}
								else if (Input.GetKeyUp(KeyCode.Escape) && !this.goCash.active && this.itembanner_E.active == true && this.eggSprite[4].active == true)
								{
									this.buy_close();
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// After 0.2 s, clears pannelOnCheck on the maploading_S_T component.
	/// </summary>
	public virtual IEnumerator EscapePannelOff ()
	{
		yield return new WaitForSeconds(0.2F);
		((maploading_S_T)this.callBack.GetComponent(typeof(maploading_S_T))).pannelOnCheck = false;
	}

	/// <summary>
	/// Callers often overwrite goCashText right after this call, so the default text only shows on
	/// the plain not-enough-gold path.
	/// </summary>
	public virtual void GoCashOpen ()
	{
		this.goCashText.Text = "Not enough gold.\nDo you want to buy now?";
		this.goCash.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -8.5F;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// Returns the collider to banner depth (-6), because this dialog is usually opened from over a
	/// banner.
	/// </summary>
	public virtual void GoCashOff ()
	{
		this.goCash.SetActiveRecursively(false);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// Confirm button of the gold dialog. "upgrade" is an information-only dialog and just closes.
	/// "abillitybuy" runs the reroll. Any other value closes every banner and opens the in-app
	/// purchase panel.
	/// </summary>
	public virtual void GoCash ()
	{
		if (this.goCashString == "upgrade")
		{
			this.GoCashOff();
			((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else
		{
			if (this.goCashString == "abillitybuy")
			{
				// Only the dialog is hidden here. The collider stays at -8.5 until
				// UpgradeEffectOff, which the reroll triggers through UpgradeEffect, sets it back
				// to -6.
				this.StartCoroutine("AbilityChangeOk");
				this.goCash.SetActiveRecursively(false);
			}
			else
			{
				((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				this.goCash.SetActiveRecursively(false);
				this.buy_close();
				this._StoreKitCallback.InappPanelOpen();
			}
		}
	}

	/// <summary>
	/// Example: with a price of 300, 1000 coins and 4 bombs, the bombs become 5 and the coins 700.
	/// The three branches cover every case, so buybombControl is always set again on each path.
	/// </summary>
	public virtual void BuyBomb ()
	{
		if (this.buybombControl == true)
		{
			this.buybombControl = false;
			// The coin check reads PlayerPrefs directly, while the deduction below uses the
			// totalCoin cached in Update.
			if (PlayerPrefs.GetInt("bdcoins") >= this.bombprice && this.bombCount < 10)
			{
				PlayerPrefs.SetInt("BombCount", this.bombCount + 1);
				PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.bombprice);
				((sound_shoot)this.storeSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
				StartCoroutine("BombEffect");
			}
			else
			{
				if (PlayerPrefs.GetInt("bdcoins") < this.bombprice && this.bombCount < 10)
				{
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
					this.buybombControl = true;
				}
				else
				{
					// Ten bombs is the cap. The dialog uses the "upgrade" mode, so confirming only
					// closes it, and the close button is hidden.
					if (this.bombCount >= 10)
					{
						this.goCashString = "upgrade";
						this.GoCashOpen();
						this.goCashClose.SetActiveRecursively(false);
						this.goCashText.Text = "You've got already full.";
						((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
						this.buybombControl = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows the bomb effect for 0.5 s and only then allows the next bomb purchase.
	/// </summary>
	public virtual IEnumerator BombEffect ()
	{
		this.bombEffect.SetActiveRecursively(true);
		yield return new WaitForSeconds(0.5F);
		this.bombEffect.SetActiveRecursively(false);
		this.buybombControl = true;
	}

	public virtual void BombPannelOn ()
	{
		this.itembanner_B.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// Each summons selector sets summonsNumber, which must match that summons' position in
	/// summonsbutton, summonsprice and summonsKey. It also fills the type, status-effect and damage
	/// labels before the banner opens.
	/// </summary>
	public virtual void BuyChicken ()
	{
		this.summonsNumber = 0;
		this.summonsProfileT[3].Text = "Nomal[long-range]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyFireSpirit ()
	{
		this.summonsNumber = 1;
		this.summonsProfileT[3].Text = "none";
		this.summonsProfileT[4].Text = "Fire[50%]";
		this.summonsProfileT[5].Text = "none";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyPosionSpirit ()
	{
		this.summonsNumber = 2;
		this.summonsProfileT[3].Text = "none";
		this.summonsProfileT[4].Text = "Posion[50%]";
		this.summonsProfileT[5].Text = "none";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyIceSpirit ()
	{
		this.summonsNumber = 3;
		this.summonsProfileT[3].Text = "none";
		this.summonsProfileT[4].Text = "Ice[50%]";
		this.summonsProfileT[5].Text = "none";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyLittleCannon ()
	{
		this.summonsNumber = 4;
		this.summonsProfileT[3].Text = "Fire[long-range]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyStingHornet ()
	{
		this.summonsNumber = 5;
		this.summonsProfileT[3].Text = "Posion[long-range]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyFrostRock ()
	{
		this.summonsNumber = 6;
		this.summonsProfileT[3].Text = "Ice[long-range]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyFireEagle ()
	{
		this.summonsNumber = 7;
		this.summonsProfileT[3].Text = "Fire[triple-shot]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyGreenHarpy ()
	{
		this.summonsNumber = 8;
		this.summonsProfileT[3].Text = "Posion[triple-shot]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyWinterOwl ()
	{
		this.summonsNumber = 9;
		this.summonsProfileT[3].Text = "Ice[triple-shot]";
		this.summonsProfileT[4].Text = "none";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyFireDraco ()
	{
		this.summonsNumber = 10;
		this.summonsProfileT[3].Text = "Fire[triple-shot]";
		this.summonsProfileT[4].Text = "Fire[30%]";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyPosionDraco ()
	{
		this.summonsNumber = 11;
		this.summonsProfileT[3].Text = "Posion[triple-shot]";
		this.summonsProfileT[4].Text = "Posion[30%]";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	public virtual void BuyIceDraco ()
	{
		this.summonsNumber = 12;
		this.summonsProfileT[3].Text = "Ice[triple-shot]";
		this.summonsProfileT[4].Text = "Ice[30%]";
		this.summonsProfileT[5].Text = "Proportional to weapons.";
		this.StartCoroutine(this.buyDracoClick());
	}

	/// <summary>
	/// The weapon selectors use indices 0 to 7 for the rifle tab and 8 to 15 for the throw tab;
	/// BuyWeaponCallback relies on this split.
	/// </summary>
	public virtual void buy_Musket ()
	{
		this.ItemNumber = 0;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Scout ()
	{
		this.ItemNumber = 1;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_CrossBow ()
	{
		this.ItemNumber = 2;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Sniper ()
	{
		this.ItemNumber = 3;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Repeater ()
	{
		this.ItemNumber = 4;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_HandCannon ()
	{
		this.ItemNumber = 5;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Monster ()
	{
		this.ItemNumber = 6;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_DragonBreath ()
	{
		this.ItemNumber = 7;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_IronAxe ()
	{
		this.ItemNumber = 8;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_HunterAxe ()
	{
		this.ItemNumber = 9;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_BattleHammer ()
	{
		this.ItemNumber = 10;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_SavageAxe ()
	{
		this.ItemNumber = 11;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Destroyer ()
	{
		this.ItemNumber = 12;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_EagleMace ()
	{
		this.ItemNumber = 13;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_Slayer ()
	{
		this.ItemNumber = 14;
		this.StartCoroutine(this.buyWeaponClick());
	}

	public virtual void buy_DragonSmash ()
	{
		this.ItemNumber = 15;
		this.StartCoroutine(this.buyWeaponClick());
	}

	/// <summary>
	/// The dragon selectors use indices 0 to 4 into dragonbutton, dragonprice and dragonKey.
	/// </summary>
	public virtual void buy_BronzeDragon ()
	{
		this.dragonNumber = 0;
		this.StartCoroutine(this.buyDragonClick());
	}

	public virtual void buy_RedDragon ()
	{
		this.dragonNumber = 1;
		this.StartCoroutine(this.buyDragonClick());
	}

	public virtual void buy_BlueDragon ()
	{
		this.dragonNumber = 2;
		this.StartCoroutine(this.buyDragonClick());
	}

	public virtual void buy_FlyingMachine ()
	{
		this.dragonNumber = 3;
		this.StartCoroutine(this.buyDragonClick());
	}

	public virtual void buy_BlackDragon ()
	{
		this.dragonNumber = 4;
		this.StartCoroutine(this.buyDragonClick());
	}

	/// <summary>
	/// The label texts are set at once, while the coroutine does its work 0.2 s later.
	/// </summary>
	public virtual void buy_Egg ()
	{
		this.StartCoroutine(this.buyEggClick());
		this.eggProfileT[0].Text = "What is This?";
		this.eggProfileT[1].Text = string.Empty;
	}

	/// <summary>
	/// Damagetext runs first and loads this weapon's stats into ItemAttri, which Upgrade and
	/// AbilityChange read later. The banner is shown before ButtonCheck_W, because that check does
	/// nothing while the banner is inactive.
	/// </summary>
	public virtual IEnumerator buyWeaponClick ()
	{
		yield return new WaitForSeconds(0.2F);
		this.itembanner.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
		this.Damagetext();
		this.WeaponSpriteOn();
		this.WeaponBannerEquip();
		this.ButtonCheck_W();
	}

	/// <summary>
	/// Dragontext loads DragonData before the upgrade buttons can use it. The sprite is shown
	/// through a coroutine because it waits briefly before picking an animation.
	/// </summary>
	public virtual IEnumerator buyDragonClick ()
	{
		yield return new WaitForSeconds(0.2F);
		this.itembanner_D.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
		this.Dragontext();
		this.StartCoroutine("DragonSpriteOn");
		this.DragonBannerEquip();
		this.ButtonCheck_D();
	}

	/// <summary>
	/// The banner is shown before ButtonCheck_S, which also sets the Equip or Unequip label for the
	/// summons.
	/// </summary>
	public virtual IEnumerator buyDracoClick ()
	{
		yield return new WaitForSeconds(0.2F);
		this.itembanner_S.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
		this.Summonstext();
		this.SummonsSpriteOn();
		this.SummonsBannerEquip();
		this.ButtonCheck_S();
	}

	/// <summary>
	/// Clears every egg and summons sprite, then shows the egg ([3]) flying and [2], and hides [1].
	/// EggDrop later reverses [1] and [3].
	/// </summary>
	public virtual IEnumerator buyEggClick ()
	{
		yield return new WaitForSeconds(0.2F);
		this.EggSpriteOff();
		this.SummonsSpriteOff();
		this.eggSprite[3].SetActiveRecursively(true);
		this.Eggidle();
		this.eggSprite[2].SetActiveRecursively(true);
		this.eggSprite[1].SetActiveRecursively(false);
		this.itembanner_E.SetActiveRecursively(true);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// PlayMode.StopAll stops any other clip on the egg before the attack clip plays.
	/// </summary>
	public virtual void EggAttack ()
	{
		if (this.aniclip != null)
		{
			this.aniclip.Play("attack", PlayMode.StopAll);
		}
	}

	public virtual void Eggidle ()
	{
		if (this.aniclip != null)
		{
			this.aniclip.Play("fly", PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Matches by name rather than index, so weaponSprite need not share weaponbutton's order;
	/// every sprite with that name is turned on.
	/// </summary>
	public virtual void WeaponSpriteOn ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.weaponSprite); i++)
		{
			if (this.weaponSprite[i].name == this.weaponbutton[this.ItemNumber].name)
			{
				this.weaponSprite[i].SetActiveRecursively(true);
			}
		}
	}

	public virtual void WeaponSpriteOff ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.weaponSprite); i++)
		{
			this.weaponSprite[i].SetActiveRecursively(false);
		}
	}

	public virtual void SummonsSpriteOn ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.summonsSprite); i++)
		{
			if (this.summonsSprite[i].name == this.summonsbutton[this.summonsNumber].name)
			{
				this.summonsSprite[i].SetActiveRecursively(true);
			}
		}
	}

	public virtual void SummonsSpriteOff ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.summonsSprite); i++)
		{
			this.summonsSprite[i].SetActiveRecursively(false);
		}
	}

	public virtual void EggSpriteOff ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.eggSprite); i++)
		{
			this.eggSprite[i].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// For the sprite named like the selected dragon, it sets up the Knight, brings the sprite to z
	/// 0, and waits briefly before choosing "fly_throw" or "fly" from the weapon type. Any other
	/// weapon type plays nothing.
	/// </summary>
	public virtual IEnumerator DragonSpriteOn ()
	{
		int i;
		i = 0;
		for (; i < Extensions.get_length(this.dragonSprite); i++)
		{
			if (this.dragonSprite[i].name == this.dragonbutton[this.dragonNumber].name)
			{
				this.dragonSprite[i].SetActiveRecursively(true);
				this.DragonWeaponChange();
				Vector3 x;
				x = this.dragonSprite[i].transform.position;
				x.z = 0;
				this.dragonSprite[i].transform.position = x;
				yield return new WaitForSeconds(0.0001F);
				if (PlayerPrefs.GetString("weapontype") == "throw")
				{
					this.dragonBones[i].Play("fly_throw");
				}
				else
				{
					if (PlayerPrefs.GetString("weapontype") == "rifle")
					{
						this.dragonBones[i].Play("fly");
					}
				}
			}
		}
	}

	/// <summary>
	/// Passes the selected dragon and the index of the equipped weapon, found by name, to the
	/// Knight. If no weapon name matches, the previous WeaponNumber is sent.
	/// </summary>
	public virtual void DragonWeaponChange ()
	{
		this._knigth.KnighON = true;
		this._knigth.PlayerNumber = this.dragonNumber;
		if (PlayerPrefs.HasKey("equipweapon"))
		{
			int i = 0;
			for (; i < Extensions.get_length(this.weaponbutton); i++)
			{
				if (this.weaponbutton[i].name == PlayerPrefs.GetString("equipweapon"))
				{
					this.WeaponNumber = i;
					this._knigth.weaponNumber = this.WeaponNumber;
				}
			}
		}
		this._knigth.WeaponChanged();
	}

	/// <summary>
	/// Pushes every dragon sprite back to z 20 as well as disabling it, which undoes the z 0 set in
	/// DragonSpriteOn.
	/// </summary>
	public virtual void DragonSpriteOff ()
	{
		int i = 0;
		for (; i < Extensions.get_length(this.dragonSprite); i++)
		{
			this._knigth.KnighON = false;
			Vector3 x;
			x = this.dragonSprite[i].transform.position;
			x.z = 20;
			this.dragonSprite[i].transform.position = x;
			this.dragonSprite[i].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// This only ever turns the marker on; buy_close is what hides it again.
	/// </summary>
	public virtual void WeaponBannerEquip ()
	{
		if (PlayerPrefs.GetString("equipweapon") == this.weaponbutton[this.ItemNumber].name)
		{
			this.equiptext_B.SetActiveRecursively(true);
		}
	}

	public virtual void DragonBannerEquip ()
	{
		if (PlayerPrefs.GetString("equipdragon") == this.dragonbutton[this.dragonNumber].name)
		{
			this.equiptext_B.SetActiveRecursively(true);
		}
	}

	public virtual void SummonsBannerEquip ()
	{
		if (PlayerPrefs.GetString("equipdraco") == this.summonsbutton[this.summonsNumber].name)
		{
			this.equiptext_B.SetActiveRecursively(true);
		}
	}

	public virtual void Summonstext ()
	{
		this.summonsProfileT[2].Text = RuntimeServices.op_Addition(string.Empty, this.summonsprice[this.summonsNumber]);
	}

	/// <summary>
	/// Upgrade cost shown by level: level 0 is 2% of the base cost, level 1 is 3%, levels 2 to 9
	/// are 2% times the level, and level 10 shows "Full up". For the Musket (40000): 800 at level
	/// 0, 1200 at level 1, 4000 at level 5.
	/// </summary>
	public virtual void Damagetext ()
	{
		this.ItemName = this.weaponbutton[this.ItemNumber].name;
		this.ItemALoad();
		this.WeaponDamageT[0].Text = RuntimeServices.op_Addition(string.Empty, this.ItemAttri[0]);
		this.WeaponDamageT[1].Text = RuntimeServices.op_Addition(string.Empty, this.ItemAttri[1]);
		this.WeaponDamageT[2].Text = RuntimeServices.op_Addition(string.Empty, this.ItemAttri[2]);
		this.WeaponDamageT[3].Text = RuntimeServices.op_Addition(string.Empty, this.ItemAttri[3]);
		this.WeaponDamageT[4].Text = RuntimeServices.op_Addition(string.Empty, this.ItemAttri[4]);
		int upgrade = RuntimeServices.UnboxInt32(this.ItemAttri[4]);
		int weaponcost = RuntimeServices.UnboxInt32(this.ItemAttri[7]);
		if (upgrade == 0)
		{
			this.UpgradeCostText[0].Text = RuntimeServices.op_Addition(string.Empty, weaponcost * 0.02F);
		}
		else
		{
			if (upgrade == 1)
			{
				this.UpgradeCostText[0].Text = RuntimeServices.op_Addition(string.Empty, weaponcost * 0.03F);
			}
			else
			{
				if (upgrade > 1 && upgrade < 10)
				{
					this.UpgradeCostText[0].Text = RuntimeServices.op_Addition(string.Empty, weaponcost * 0.02F * upgrade);
				}
				else
				{
					if (upgrade == 10)
					{
						this.UpgradeCostText[0].Text = "Full up";
					}
				}
			}
		}
		// Attribute codes 0 to 4 map to labels; any other value leaves the previous label in
		// place.
		if (RuntimeServices.EqualityOperator(this.ItemAttri[5], 1))
		{
			this.weaponPorfileT[1].Text = "PosionDamage";
		}
		else
		{
			if (RuntimeServices.EqualityOperator(this.ItemAttri[5], 2))
			{
				this.weaponPorfileT[1].Text = "FrostDamage";
			}
			else
			{
				if (RuntimeServices.EqualityOperator(this.ItemAttri[5], 3))
				{
					this.weaponPorfileT[1].Text = "FireDamage";
				}
				else
				{
					if (RuntimeServices.EqualityOperator(this.ItemAttri[5], 4))
					{
						this.weaponPorfileT[1].Text = "DarkDamage";
					}
					else
					{
						if (RuntimeServices.EqualityOperator(this.ItemAttri[5], 0))
						{
							this.weaponPorfileT[1].Text = "AbilityDamage";
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rerolls only an attribute above 0. It charges attriprice against the cached coins and plays
	/// the upgrade effect, then draws 1 to 4. Random.Range excludes its upper bound.
	/// </summary>
	public virtual IEnumerator AbilityChangeOk ()
	{
		int abillity = RuntimeServices.UnboxInt32(this.ItemAttri[5]);
		if (abillity > 0)
		{
			int abillityChange = UnityEngine.Random.Range(1, 5);
			PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.attriprice);
			this.UpgradeEffect();
			// A different draw is stored after 0.3 s. On a repeat, the code draws again from a
			// shifted range that wraps past 4, so the old value cannot come back.
			if (abillity != abillityChange)
			{
				yield return new WaitForSeconds(0.3F);
				this.ItemAttri[5] = abillityChange;
			}
			else
			{
				if (abillity == abillityChange)
				{
					if (abillityChange == 1)
					{
						abillityChange = UnityEngine.Random.Range(2, 5);
						yield return new WaitForSeconds(0.3F);
						this.ItemAttri[5] = abillityChange;
					}
					else
					{
						if (abillityChange == 2)
						{
							// From 2 it draws 3 to 5, and 5 wraps to 1. From 3 it draws 4 to 6,
							// with 5 becoming 1 and 6 becoming 2; for example, old 3, first draw
							// 3, second draw 6 stores 2.
							abillityChange = UnityEngine.Random.Range(3, 6);
							yield return new WaitForSeconds(0.3F);
							if (abillityChange == 5)
							{
								this.ItemAttri[5] = 1;
							}
							else
							{
								this.ItemAttri[5] = abillityChange;
							}
						}
						else
						{
							if (abillityChange == 3)
							{
								abillityChange = UnityEngine.Random.Range(4, 7);
								yield return new WaitForSeconds(0.3F);
								if (abillityChange == 5)
								{
									this.ItemAttri[5] = 1;
								}
								else
								{
									if (abillityChange == 6)
									{
										this.ItemAttri[5] = 2;
									}
									else
									{
										this.ItemAttri[5] = abillityChange;
									}
								}
							}
							else
							{
								if (abillityChange == 4)
								{
									abillityChange = UnityEngine.Random.Range(1, 4);
									yield return new WaitForSeconds(0.3F);
									this.ItemAttri[5] = abillityChange;
								}
							}
						}
					}
				}
			}
			// Saves under ItemName after the waits, so ItemName must still name the weapon when
			// the coroutine ends.
			this.ItemASave();
		}
	}

	/// <summary>
	/// Gives one of three dialogs: upgrade first (attribute 0), confirm the cost (enough coins), or
	/// buy coins (not enough). Only the confirm dialog leads to AbilityChangeOk through GoCash.
	/// </summary>
	public virtual void AbilityChange ()
	{
		int abillity = RuntimeServices.UnboxInt32(this.ItemAttri[5]);
		if (abillity == 0)
		{
			this.goCashString = "upgrade";
			this.GoCashOpen();
			this.goCashClose.SetActiveRecursively(false);
			this.goCashText.Text = "Please upgrade first to \nchange your Ability.";
		}
		else
		{
			if (PlayerPrefs.GetInt("bdcoins") >= this.attriprice && abillity > 0)
			{
				this.goCashString = "abillitybuy";
				this.GoCashOpen();
				this.goCashClose.SetActiveRecursively(true);
				this.goCashText.Text = "It spends 10,000gold to change alility.\nDo you want to change now?";
			}
			else
			{
				if (PlayerPrefs.GetInt("bdcoins") < this.attriprice && abillity > 0)
				{
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					this.goCashText.Text = "Not enough gold.\nIt spends 10,000gold to change alility.\nDo you want to buy now?";
				}
			}
		}
	}

	/// <summary>
	/// Uses the same cost rule as Damagetext, with the level at [3] and the base at [5]. Level 1 is
	/// caught earlier, so the third branch covers levels 2 to 9. For the Bronze Dragon (50000) at
	/// level 3, the cost is 3000.
	/// </summary>
	public virtual void Dragontext ()
	{
		this.DragonName = this.dragonbutton[this.dragonNumber].name;
		this.DragonLoad();
		this.DragonDamageT[0].Text = RuntimeServices.op_Addition(string.Empty, this.DragonData[0]);
		this.DragonDamageT[1].Text = RuntimeServices.op_Addition(string.Empty, this.DragonData[1]);
		this.DragonDamageT[2].Text = RuntimeServices.op_Addition(string.Empty, this.DragonData[2]);
		this.DragonDamageT[3].Text = RuntimeServices.op_Addition(string.Empty, this.DragonData[3]);
		int upgrade = RuntimeServices.UnboxInt32(this.DragonData[3]);
		int dragcost = RuntimeServices.UnboxInt32(this.DragonData[5]);
		if (upgrade == 0)
		{
			this.UpgradeCostText[1].Text = RuntimeServices.op_Addition(string.Empty, dragcost * 0.02F);
		}
		else
		{
			if (upgrade == 1)
			{
				this.UpgradeCostText[1].Text = RuntimeServices.op_Addition(string.Empty, dragcost * 0.03F);
			}
			else
			{
				if (upgrade > 0 && upgrade < 10)
				{
					this.UpgradeCostText[1].Text = RuntimeServices.op_Addition(string.Empty, dragcost * 0.02F * upgrade);
				}
				else
				{
					if (upgrade == 10)
					{
						this.UpgradeCostText[1].Text = "Full up";
					}
				}
			}
		}
	}

	/// <summary>
	/// Replaces ItemAttri with the integers from the string stored under ItemName. Every field must
	/// parse as an integer, or int.Parse throws.
	/// </summary>
	public virtual void ItemALoad ()
	{
		string[] fields = PlayerPrefs.GetString(this.ItemName).Split(',');
		int i = 0;
		this.ItemAttri = new Array(Extensions.get_length(fields));
		for (i = 0; i < Extensions.get_length(fields); i++)
		{
			this.ItemAttri[i] = int.Parse(fields[i].ToString());
		}
	}

	public virtual void DragonLoad ()
	{
		string[] fields = PlayerPrefs.GetString(this.DragonName).Split(',');
		int i = 0;
		this.DragonData = new Array(Extensions.get_length(fields));
		for (i = 0; i < Extensions.get_length(fields); i++)
		{
			this.DragonData[i] = int.Parse(fields[i].ToString());
		}
	}

	/// <summary>
	/// The inverse of ItemALoad: it joins ItemAttri with commas and no trailing comma, so
	/// [30,0,0,0,0,0,1,40000] becomes "30,0,0,0,0,0,1,40000".
	/// </summary>
	public virtual void ItemASave ()
	{
		string s = string.Empty;
		int i = 0;
		for (i = 0; i < this.ItemAttri.length; i++)
		{
			s = RuntimeServices.op_Addition(s, this.ItemAttri[i]);
			if (i < this.ItemAttri.length - 1)
			{
				s = RuntimeServices.op_Addition(s, ",");
			}
		}
		PlayerPrefs.SetString(this.ItemName, s);
	}

	/// <summary>
	/// Writes DragonData back under DragonName, in the same comma format that DragonLoad reads.
	/// </summary>
	public virtual void DragonSave ()
	{
		string s = string.Empty;
		int i = 0;
		for (i = 0; i < this.DragonData.length; i++)
		{
			s = RuntimeServices.op_Addition(s, this.DragonData[i]);
			if (i < this.DragonData.length - 1)
			{
				s = RuntimeServices.op_Addition(s, ",");
			}
		}
		PlayerPrefs.SetString(this.DragonName, s);
	}

	/// <summary>
	/// A locked weapon (active key) gets the buy button; an owned one gets the equip button.
	/// Nothing changes while the weapon banner is closed.
	/// </summary>
	public virtual void ButtonCheck_W ()
	{
		if (this.itembanner.active == true)
		{
			if (this.weaponKey[this.ItemNumber].active == true)
			{
				this.Buybutton[0].SetActiveRecursively(true);
				this.Equipbutton[0].SetActiveRecursively(false);
			}
			else
			{
				if (!this.weaponKey[this.ItemNumber].active)
				{
					this.Buybutton[0].SetActiveRecursively(false);
					this.Equipbutton[0].SetActiveRecursively(true);
				}
			}
		}
	}

	public virtual void ButtonCheck_D ()
	{
		if (this.itembanner_D.active == true)
		{
			if (this.dragonKey[this.dragonNumber].active == true)
			{
				this.Buybutton[1].SetActiveRecursively(true);
				this.Equipbutton[1].SetActiveRecursively(false);
			}
			else
			{
				if (!this.dragonKey[this.dragonNumber].active)
				{
					this.Buybutton[1].SetActiveRecursively(false);
					this.Equipbutton[1].SetActiveRecursively(true);
				}
			}
		}
	}

	/// <summary>
	/// For an owned summons it also refreshes the Equip or Unequip text through DracoEquipCheck.
	/// </summary>
	public virtual void ButtonCheck_S ()
	{
		if (this.itembanner_S.active == true)
		{
			if (this.summonsKey[this.summonsNumber].active == true)
			{
				this.Buybutton[2].SetActiveRecursively(true);
				this.Equipbutton[2].SetActiveRecursively(false);
			}
			else
			{
				if (!this.summonsKey[this.summonsNumber].active)
				{
					this.Buybutton[2].SetActiveRecursively(false);
					this.Equipbutton[2].SetActiveRecursively(true);
					this.DracoEquipCheck();
				}
			}
		}
	}

	/// <summary>
	/// ItemCheck updates the lock keys from ItemData on a later frame, so the buttons are checked
	/// again 0.5 s after the purchase to switch from buy to equip.
	/// </summary>
	public virtual void BuyButton ()
	{
		this.BuyWeaponCallback(this.ItemNumber);
		this.WeaponBannerEquip();
		this.StartCoroutine("ButtonCheckdelay");
	}

	public virtual void BuySummons ()
	{
		this.BuyDracoCallback(this.summonsNumber);
		this.StartCoroutine("ButtonCheckdelay_S");
	}

	public virtual void BuyDragon ()
	{
		this.BuyDragonCallback(this.dragonNumber);
		this.DragonBannerEquip();
		this.StartCoroutine("ButtonCheckdelay_D");
	}

	public virtual IEnumerator ButtonCheckdelay ()
	{
		yield return new WaitForSeconds(0.5F);
		this.ButtonCheck_W();
	}

	public virtual IEnumerator ButtonCheckdelay_D ()
	{
		yield return new WaitForSeconds(0.5F);
		this.ButtonCheck_D();
	}

	public virtual IEnumerator ButtonCheckdelay_S ()
	{
		yield return new WaitForSeconds(0.5F);
		this.ButtonCheck_S();
	}

	/// <summary>
	/// For an owned weapon, BuyWeaponCallback only changes the equipped weapon, so this path costs
	/// nothing.
	/// </summary>
	public virtual void EquipButton ()
	{
		this.BuyWeaponCallback(this.ItemNumber);
		((sound_shoot)this.storeSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
		this.WeaponBannerEquip();
	}

	public virtual void EquipButton_S ()
	{
		this.BuyDracoCallback(this.summonsNumber);
		((sound_shoot)this.storeSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
	}

	public virtual void EquipButton_D ()
	{
		this.BuyDragonCallback(this.dragonNumber);
		((sound_shoot)this.storeSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
		this.DragonBannerEquip();
	}

	/// <summary>
	/// Hides every item sprite, the equip marker and all five banners, then returns the collider to
	/// its idle depth of 1.
	/// </summary>
	public virtual void buy_close ()
	{
		this.WeaponSpriteOff();
		this.DragonSpriteOff();
		this.SummonsSpriteOff();
		this.EggSpriteOff();
		this.equiptext_B.SetActiveRecursively(false);
		this.itembanner.SetActiveRecursively(false);
		this.itembanner_D.SetActiveRecursively(false);
		this.itembanner_S.SetActiveRecursively(false);
		this.itembanner_B.SetActiveRecursively(false);
		this.itembanner_E.SetActiveRecursively(false);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = 1;
		this.PauseCollider.transform.position = x;
	}

	/// <summary>
	/// A locked summons is bought with stars and equipped at once. For an owned one, the button
	/// toggles: it equips when the slot is empty, unequips (deletes the key) when this summons is
	/// already equipped, and switches otherwise. For example, selecting the equipped Chicken clears
	/// "equipdraco" and shows "Equip".
	/// </summary>
	public virtual void BuyDracoCallback (int i)
	{
		if (this.summonsKey[i].active == true)
		{
			if (PlayerPrefs.GetInt("coinstar") >= this.summonsprice[i])
			{
				this.ItemName = this.summonsbutton[i].name;
				this.BuyItem(this.ItemName);
				PlayerPrefs.SetString("equipdraco", this.ItemName);
				PlayerPrefs.SetInt("coinstar", this.coinStar - this.summonsprice[i]);
				this.equiptext_B.SetActiveRecursively(true);
				((sound_shoot)this.storeSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
			else
			{
				if (PlayerPrefs.GetInt("coinstar") < this.summonsprice[i])
				{
					this.equiptext_B.SetActiveRecursively(false);
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					this.goCashText.Text = "Not enough star.\nDo you want to buy now?";
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
			}
		}
		else
		{
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("equipdraco")) && !this.summonsKey[i].active)
			{
				this.ItemName = this.summonsbutton[i].name;
				PlayerPrefs.SetString("equipdraco", this.ItemName);
				this.equiptext_B.SetActiveRecursively(true);
				this.summonsProfileT[1].Text = "Unequip";
			}
			else
			{
				if (PlayerPrefs.GetString("equipdraco") == this.summonsbutton[i].name)
				{
					PlayerPrefs.DeleteKey("equipdraco");
					this.equiptext.SetActiveRecursively(false);
					this.equiptext_B.SetActiveRecursively(false);
					this.summonsProfileT[1].Text = "Equip";
				}
				else
				{
					if (PlayerPrefs.GetString("equipdraco") != this.summonsbutton[i].name)
					{
						this.ItemName = this.summonsbutton[i].name;
						PlayerPrefs.SetString("equipdraco", this.ItemName);
						this.equiptext_B.SetActiveRecursively(true);
						this.summonsProfileT[1].Text = "Unequip";
					}
				}
			}
		}
	}

	/// <summary>
	/// An empty or missing slot, or a different equipped summons, shows "Equip"; only the equipped
	/// summons shows "Unequip".
	/// </summary>
	public virtual void DracoEquipCheck ()
	{
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("equipdraco")))
		{
			this.summonsProfileT[1].Text = "Equip";
		}
		else
		{
			if (PlayerPrefs.GetString("equipdraco") == this.summonsbutton[this.summonsNumber].name)
			{
				this.summonsProfileT[1].Text = "Unequip";
			}
			else
			{
				if (PlayerPrefs.GetString("equipdraco") != this.summonsbutton[this.summonsNumber].name)
				{
					this.summonsProfileT[1].Text = "Equip";
				}
			}
		}
	}

	/// <summary>
	/// The coins are checked before the hatch. Hiding [2] and [4] blocks the buy control and the
	/// Escape path until EggDrop shows [4] again.
	/// </summary>
	public virtual void EggBuy ()
	{
		if (PlayerPrefs.GetInt("bdcoins") < this.eggPrice)
		{
			this.goCashString = "cashopen";
			((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
			this.GoCashOpen();
		}
		else
		{
			this.eggSprite[2].SetActiveRecursively(false);
			this.eggSprite[4].SetActiveRecursively(false);
			((sound_shoot)this.storeSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
			this.EggAttack();
			this.StartCoroutine("EggDrop");
		}
	}

	/// <summary>
	/// Plays about 2.1 s of hatch sounds, then draws a chance from 1 to 1000, a summons index from
	/// 0 to 12 and gold from 100 to 1000. The gold is rounded down to tens, so 457 becomes 450. The
	/// summons arrays therefore need at least 13 entries.
	/// </summary>
	public virtual IEnumerator EggDrop ()
	{
		int choiceDroco = 0;
		int gold = 0;
		yield return new WaitForSeconds(0.5F);
		((sound_shoot)this.storeSound[2].GetComponent(typeof(sound_shoot))).Pangsound_W();
		yield return new WaitForSeconds(0.5F);
		((sound_shoot)this.storeSound[2].GetComponent(typeof(sound_shoot))).Pangsound_W();
		yield return new WaitForSeconds(0.6F);
		((sound_shoot)this.storeSound[3].GetComponent(typeof(sound_shoot))).Pangsound_W();
		yield return new WaitForSeconds(0.4F);
		this.eggSprite[3].SetActiveRecursively(false);
		yield return new WaitForSeconds(0.1F);
		this.DropChance_egg = UnityEngine.Random.Range(1, 1001);
		choiceDroco = UnityEngine.Random.Range(0, 13);
		gold = UnityEngine.Random.Range(100, 1001);
		gold = (gold / 10) * 10;
		// The coins are checked again after the animation. If they have fallen below the price,
		// nothing is granted or charged, but the result sprites are still shown.
		if (PlayerPrefs.GetInt("bdcoins") >= this.eggPrice)
		{
			if (this.DropChance_egg < this.eggDrop)
			{
				// A win gives the drawn summons if it is still locked, otherwise summons 0 if that
				// is locked. If both are owned, the result falls back to the gold refund below.
				if (this.summonsKey[choiceDroco].active == true)
				{
					this.BuyItem(this.summonsbutton[choiceDroco].name);
					PlayerPrefs.SetString("equipdraco", this.summonsbutton[choiceDroco].name);
					PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.eggPrice);
					this.summonsSprite[choiceDroco].SetActiveRecursively(true);
					this.eggProfileT[0].Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Congratulations!!\n", "We've got a "), this.summonsbutton[choiceDroco].name), ".");
				}
				else
				{
					if (!this.summonsKey[choiceDroco].active)
					{
						if (this.summonsKey[0].active == true)
						{
							this.BuyItem(this.summonsbutton[0].name);
							PlayerPrefs.SetString("equipdraco", this.summonsbutton[0].name);
							PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.eggPrice);
							this.summonsSprite[0].SetActiveRecursively(true);
							this.eggProfileT[0].Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Congratulations!!\n", "We've got a "), this.summonsbutton[0].name), ".");
						}
						else
						{
							if (!this.summonsKey[0].active)
							{
								// The price is charged and the gold added in one write; for
								// example, 5000 coins, a price of 1000 and 450 gold leave 4450.
								PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.eggPrice + gold);
								this.eggSprite[0].SetActiveRecursively(true);
								this.eggProfileT[1].Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, gold), " Gold");
								this.eggProfileT[0].Text = "Maybe it feels money pouch!!";
							}
						}
					}
				}
			}
			else
			{
				if (this.DropChance_egg >= this.eggDrop)
				{
					PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.eggPrice + gold);
					this.eggSprite[0].SetActiveRecursively(true);
					this.eggProfileT[1].Text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, gold), " Gold");
					this.eggProfileT[0].Text = "Maybe it feels money pouch!!";
				}
			}
		}
		this.eggSprite[1].SetActiveRecursively(true);
		this.eggSprite[4].SetActiveRecursively(true);
	}

	/// <summary>
	/// The weapon twin of BuyDragonCallback. Equipping also sets "weapontype": weapons 0–7 (tab 0)
	/// are "rifle", 8–15 (tab 1) "throw".
	/// </summary>
	public virtual void BuyWeaponCallback (int i)
	{
		// An active weaponKey means the weapon is not owned and must be bought; an owned weapon is
		// simply equipped below at no cost.
		if (this.weaponKey[i].active == true)
		{
			if (PlayerPrefs.GetInt("bdcoins") >= this.weaponprice[i])
			{
				this.ItemName = this.weaponbutton[i].name;
				this.BuyItem(this.ItemName);
				PlayerPrefs.SetString("equipweapon", this.ItemName);
				PlayerPrefs.SetString("weapontype", i < 8 ? "rifle" : "throw");
				PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.weaponprice[i]);
				((sound_shoot)this.storeSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
			else
			{
				this.goCashString = "cashopen";
				this.GoCashOpen();
				this.goCashClose.SetActiveRecursively(true);
				((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
		}
		else
		{
			this.ItemName = this.weaponbutton[i].name;
			PlayerPrefs.SetString("equipweapon", this.ItemName);
			PlayerPrefs.SetString("weapontype", i < 8 ? "rifle" : "throw");
		}
	}

	/// <summary>
	/// Works like BuyWeaponCallback, except that an owned dragon is only ever switched to. There is
	/// no unequip, so "equipdragon" always keeps a name once set.
	/// </summary>
	public virtual void BuyDragonCallback (int i)
	{
		if (this.dragonKey[i].active == true)
		{
			if (PlayerPrefs.GetInt("bdcoins") >= this.dragonprice[i])
			{
				this.ItemName = this.dragonbutton[i].name;
				this.BuyItem(this.ItemName);
				PlayerPrefs.SetString("equipdragon", this.ItemName);
				PlayerPrefs.SetInt("bdcoins", this.totalCoin - this.dragonprice[i]);
				((sound_shoot)this.storeSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
			else
			{
				if (PlayerPrefs.GetInt("bdcoins") < this.dragonprice[i])
				{
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
			}
		}
		else
		{
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("equipdragon")) && !this.dragonKey[i].active)
			{
				this.ItemName = this.dragonbutton[i].name;
				PlayerPrefs.SetString("equipdragon", this.ItemName);
			}
			else
			{
				if (PlayerPrefs.GetString("equipdragon") != this.dragonbutton[i].name)
				{
					this.ItemName = this.dragonbutton[i].name;
					PlayerPrefs.SetString("equipdragon", this.ItemName);
				}
			}
		}
	}

	/// <summary>
	/// Adds the name once the loop reaches the last entry without a match, so a name is never
	/// stored twice. This needs ItemData to hold at least one entry; ItemLoad always produces one,
	/// because Split returns at least one element.
	/// </summary>
	public virtual void BuyItem (string _ItemName)
	{
		int i = 0;
		for (i = 0; i < this.ItemData.length; i++)
		{
			if (RuntimeServices.EqualityOperator(this.ItemData[i], _ItemName))
			{
				break;
			}
			if (i == this.ItemData.length - 1)
			{
				this.ItemData.Add(_ItemName);
				this.ItemSave();
			}
		}
	}

	/// <summary>
	/// When another part of the game sets "delitem", the matching name is removed from ItemData and
	/// the list saved. The key is deleted on the first match.
	/// </summary>
	public virtual void DelItem ()
	{
		if (PlayerPrefs.HasKey("delitem"))
		{
			int i = 0;
			for (i = 0; i < this.ItemData.length; i++)
			{
				if (RuntimeServices.EqualityOperator(this.ItemData[i], PlayerPrefs.GetString("delitem")))
				{
					PlayerPrefs.DeleteKey("delitem");
					((System.Collections.CollectionBase)this.ItemData).RemoveAt(i);
					this.ItemSave();
				}
			}
		}
	}

	/// <summary>
	/// For each button, the inner loop turns the key on at each non-matching entry and off with a
	/// break at a match. The result is that an owned name ends with its key inactive and an unowned
	/// one with its key active.
	/// </summary>
	public virtual void ItemCheck ()
	{
		int i = 0;
		int j;
		for (; i < Extensions.get_length(this.summonsbutton); i++)
		{
			for (j = 0; j < this.ItemData.length; j++)
			{
				if (RuntimeServices.EqualityOperator(this.summonsbutton[i].name, this.ItemData[j]))
				{
					this.summonsKey[i].SetActiveRecursively(false);
					break;
				}
				this.summonsKey[i].SetActiveRecursively(true);
			}
		}
		i = 0;
		for (; i < Extensions.get_length(this.weaponbutton); i++)
		{
			for (j = 0; j < this.ItemData.length; j++)
			{
				if (RuntimeServices.EqualityOperator(this.weaponbutton[i].name, this.ItemData[j]))
				{
					this.weaponKey[i].SetActiveRecursively(false);
					break;
				}
				this.weaponKey[i].SetActiveRecursively(true);
			}
		}
		i = 0;
		for (; i < Extensions.get_length(this.dragonbutton); i++)
		{
			for (j = 0; j < this.ItemData.length; j++)
			{
				if (RuntimeServices.EqualityOperator(this.dragonbutton[i].name, this.ItemData[j]))
				{
					this.dragonKey[i].SetActiveRecursively(false);
					break;
				}
				this.dragonKey[i].SetActiveRecursively(true);
			}
		}
	}

	/// <summary>
	/// Finds the open tab (z 0) and places the equip marker over the key of the equipped item in
	/// that tab. It does this only when that item's button sits at z -2.5; the tabs are checked in
	/// the order summons, throw, rifle, dragon.
	/// </summary>
	public virtual void EquipCheck ()
	{
		int i;
		if (this.TapPanel[2].transform.position.z == 0)
		{
			for (i = 0; i < Extensions.get_length(this.summonsbutton); i++)
			{
				if (this.summonsbutton[i].name == PlayerPrefs.GetString("equipdraco"))
				{
					if (this.summonsbutton[i].transform.position.z == -2.5F)
					{
						Vector3 v;
						v = this.equiptext.transform.position;
						v.x = this.summonsKey[i].transform.position.x;
						this.equiptext.transform.position = v;
						Vector3 z;
						z = this.equiptext.transform.position;
						z.y = this.summonsKey[i].transform.position.y;
						this.equiptext.transform.position = z;
						this.equiptext.SetActiveRecursively(true);
						break;
					}
				}
			}
		}
		else
		{
			if (this.TapPanel[1].transform.position.z == 0)
			{
				for (i = 0; i < Extensions.get_length(this.weaponbutton); i++)
				{
					if (this.weaponbutton[i].name == PlayerPrefs.GetString("equipweapon"))
					{
						if (this.weaponbutton[i].transform.position.z == -2.5F)
						{
							Vector3 v;
							v = this.equiptext.transform.position;
							v.x = this.weaponKey[i].transform.position.x;
							this.equiptext.transform.position = v;
							Vector3 z;
							z = this.equiptext.transform.position;
							z.y = this.weaponKey[i].transform.position.y;
							this.equiptext.transform.position = z;
							this.equiptext.SetActiveRecursively(true);
							break;
						}
					}
				}
			}
			else
			{
				if (this.TapPanel[0].transform.position.z == 0)
				{
					for (i = 0; i < Extensions.get_length(this.weaponbutton); i++)
					{
						if (this.weaponbutton[i].name == PlayerPrefs.GetString("equipweapon"))
						{
							if (this.weaponbutton[i].transform.position.z == -2.5F)
							{
								Vector3 v;
								v = this.equiptext.transform.position;
								v.x = this.weaponKey[i].transform.position.x;
								this.equiptext.transform.position = v;
								Vector3 z;
								z = this.equiptext.transform.position;
								z.y = this.weaponKey[i].transform.position.y;
								this.equiptext.transform.position = z;
								this.equiptext.SetActiveRecursively(true);
								break;
							}
						}
					}
				}
				else
				{
					if (this.TapPanel[3].transform.position.z == 0)
					{
						for (i = 0; i < Extensions.get_length(this.dragonbutton); i++)
						{
							if (this.dragonbutton[i].name == PlayerPrefs.GetString("equipdragon"))
							{
								if (this.dragonbutton[i].transform.position.z == -2.5F)
								{
									Vector3 v;
									v = this.equiptext.transform.position;
									v.x = this.dragonKey[i].transform.position.x;
									this.equiptext.transform.position = v;
									Vector3 z;
									z = this.equiptext.transform.position;
									z.y = this.dragonKey[i].transform.position.y;
									this.equiptext.transform.position = z;
									this.equiptext.SetActiveRecursively(true);
									break;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes ItemData back to "itemdata". A leading empty entry is kept as a leading comma, so
	/// ["", "Musket"] becomes ",Musket".
	/// </summary>
	public virtual void ItemSave ()
	{
		string s = string.Empty;
		int i = 0;
		for (i = 0; i < this.ItemData.length; i++)
		{
			s = RuntimeServices.op_Addition(s, this.ItemData[i]);
			if (i < this.ItemData.length - 1)
			{
				s = RuntimeServices.op_Addition(s, ",");
			}
		}
		PlayerPrefs.SetString("itemdata", s);
	}

	/// <summary>
	/// The inverse of ItemSave: each comma-separated name becomes one ItemData entry, empty strings
	/// included.
	/// </summary>
	public virtual void ItemLoad ()
	{
		string[] names = PlayerPrefs.GetString("itemdata").Split(',');
		int i = 0;
		this.ItemData = new Array(Extensions.get_length(names));
		for (i = 0; i < Extensions.get_length(names); i++)
		{
			this.ItemData[i] = names[i];
		}
	}

	/// <summary>
	/// Each tab method hides all tabs, moves the highlight to that tab's height and brings its
	/// panel to z 0. Tab 0 uses y 4.8; the others use 2.97, 1.2 and -0.65.
	/// </summary>
	public virtual void tap_shoot_01 ()
	{
		StartCoroutine("tapPanelfalse");
		Vector3 x;
		x = this.taplight.transform.position;
		x.y = 4.8F;
		this.taplight.transform.position = x;
		this.TapPanel[0].SetActiveRecursively(true);
		Vector3 p;
		p = this.TapPanel[0].transform.position;
		p.z = 0;
		this.TapPanel[0].transform.position = p;
	}

	public virtual void tap_throw_01 ()
	{
		StartCoroutine("tapPanelfalse");
		Vector3 x;
		x = this.taplight.transform.position;
		x.y = 2.97F;
		this.taplight.transform.position = x;
		this.TapPanel[1].SetActiveRecursively(true);
		Vector3 p;
		p = this.TapPanel[1].transform.position;
		p.z = 0;
		this.TapPanel[1].transform.position = p;
	}

	public virtual void tap_summons ()
	{
		StartCoroutine("tapPanelfalse");
		Vector3 x;
		x = this.taplight.transform.position;
		x.y = 1.2F;
		this.taplight.transform.position = x;
		this.TapPanel[2].SetActiveRecursively(true);
		Vector3 p;
		p = this.TapPanel[2].transform.position;
		p.z = 0;
		this.TapPanel[2].transform.position = p;
	}

	public virtual void tap_dragon ()
	{
		StartCoroutine("tapPanelfalse");
		Vector3 x;
		x = this.taplight.transform.position;
		x.y = -0.65F;
		this.taplight.transform.position = x;
		this.TapPanel[3].SetActiveRecursively(true);
		Vector3 p;
		p = this.TapPanel[3].transform.position;
		p.z = 0;
		this.TapPanel[3].transform.position = p;
	}

	/// <summary>
	/// Parks every tab at z 15 so that none reads as open, and hides the equip marker so EquipCheck
	/// places it again for the new tab.
	/// </summary>
	public virtual void tapPanelfalse ()
	{
		this.equiptext.SetActiveRecursively(false);
		int i = 0;
		for (; i < Extensions.get_length(this.TapPanel); i++)
		{
			Vector3 x;
			x = this.TapPanel[i].transform.position;
			x.z = 15;
			this.TapPanel[i].transform.position = x;
			this.TapPanel[i].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Holds the collider at dialog depth while the effect plays. The two coroutines it starts end
	/// the effect and play its sounds.
	/// </summary>
	public virtual void UpgradeEffect ()
	{
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -8.5F;
		this.PauseCollider.transform.position = x;
		this.upgradeEffect.SetActiveRecursively(true);
		this.StartCoroutine("UpgradeEffectOff");
		this.StartCoroutine("UpgradeSound");
	}

	/// <summary>
	/// Plays the upgrade sound three times, at 0.5 s, 1.1 s and 1.7 s.
	/// </summary>
	public virtual IEnumerator UpgradeSound ()
	{
		yield return new WaitForSeconds(0.5F);
		((sound_shoot)this.storeSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		yield return new WaitForSeconds(0.6F);
		((sound_shoot)this.storeSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		yield return new WaitForSeconds(0.6F);
		((sound_shoot)this.storeSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
	}

	/// <summary>
	/// After 1.8 s it restores banner depth and hides the effect. After 0.1 s more it reloads both
	/// stat panels from PlayerPrefs, so the new stats must already be saved by then.
	/// </summary>
	public virtual IEnumerator UpgradeEffectOff ()
	{
		yield return new WaitForSeconds(1.8F);
		Vector3 x;
		x = this.PauseCollider.transform.position;
		x.z = -6F;
		this.PauseCollider.transform.position = x;
		this.upgradeEffect.SetActiveRecursively(false);
		yield return new WaitForSeconds(0.1F);
		this.Damagetext();
		this.Dragontext();
	}

	/// <summary>
	/// Upgrades the selected weapon one level if it is owned, below level 10 and affordable, using
	/// the cost rule shown in Damagetext. The attack grows by 5% for tiers up to 2 and by 2% for
	/// tiers 3 and above, rounded up; for example, Musket attack 30 at tier 1 gives ceil(1.5) = 2,
	/// so 32. All the rolls are made even when no upgrade happens.
	/// </summary>
	public virtual void Upgrade ()
	{
		int attack = RuntimeServices.UnboxInt32(this.ItemAttri[0]);
		int tier = RuntimeServices.UnboxInt32(this.ItemAttri[6]);
		int posion = RuntimeServices.UnboxInt32(this.ItemAttri[1]);
		int posionP = 2;
		int liferecovery = RuntimeServices.UnboxInt32(this.ItemAttri[2]);
		int liferecoveryP = UnityEngine.Random.Range(1, 6);
		int Manarecovery = RuntimeServices.UnboxInt32(this.ItemAttri[3]);
		int ManarecoveryP = UnityEngine.Random.Range(1, 6);
		int liferecoverydice = UnityEngine.Random.Range(1, 101);
		int Manarecoverydice = UnityEngine.Random.Range(1, 101);
		int upgrade = RuntimeServices.UnboxInt32(this.ItemAttri[4]);
		int upgradeP = default(int);
		// A tier of 0 or below also takes the 5% rate; the 2% rate applies only from tier 3.
		if (tier < 3)
		{
			upgradeP = 5;
		}
		else
		{
			if (tier > 2)
			{
				upgradeP = 2;
			}
		}
		int Attribute = RuntimeServices.UnboxInt32(this.ItemAttri[5]);
		float cost = RuntimeServices.UnboxSingle(this.ItemAttri[7]);
		int Attributedicechance = UnityEngine.Random.Range(1, 101);
		int abillityChange = UnityEngine.Random.Range(1, 5);
		float upgradedamage = default(float);
		float posiondamage = default(float);
		if (upgrade < 10 && !this.weaponKey[this.ItemNumber].active)
		{
			if (upgrade == 0 && this.totalCoin >= cost * 0.02F)
			{
				// parseInt truncates the float cost; for example, a base of 50000 at level 3
				// charges 50000 × 0.02 × 3 = 3000.
				PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.02F));
				upgradedamage = attack * (upgradeP * 0.01F);
				upgradedamage = Mathf.Ceil(upgradedamage);
				attack = (int)(attack + upgradedamage);
				this.ItemAttri[0] = attack;
				upgrade++;
				this.ItemAttri[4] = upgrade;
				this.UpgradeEffect();
				// A weapon without an attribute may gain one (1 to 4) when the roll beats
				// _AttributeP. Any weapon with an attribute then adds ceil(2% of the new attack)
				// to its poison bonus, so attack 32 adds 1.
				if (Attribute == 0 && Attributedicechance < this._AttributeP)
				{
					Attribute = abillityChange;
					this.ItemAttri[5] = Attribute;
					posiondamage = attack * (posionP * 0.01F);
					posiondamage = Mathf.Ceil(posiondamage);
					posion = (int)(posion + posiondamage);
					this.ItemAttri[1] = posion;
				}
				else
				{
					if (Attribute > 0)
					{
						posiondamage = attack * (posionP * 0.01F);
						posiondamage = Mathf.Ceil(posiondamage);
						posion = (int)(posion + posiondamage);
						this.ItemAttri[1] = posion;
					}
				}
				// Life and mana recovery each add 1 to 5 when their own roll is below its
				// threshold, independently of each other.
				if (liferecoverydice < this._liferecoveryP)
				{
					liferecovery += liferecoveryP;
					this.ItemAttri[2] = liferecovery;
				}
				if (Manarecoverydice < this._ManarecoveryP)
				{
					Manarecovery += ManarecoveryP;
					this.ItemAttri[3] = Manarecovery;
				}
			}
			else
			{
				if (upgrade == 0 && this.totalCoin < cost * 0.02F)
				{
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else
				{
					if (upgrade == 1 && this.totalCoin >= cost * 0.03F)
					{
						PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.03F));
						upgradedamage = attack * (upgradeP * 0.01F);
						upgradedamage = Mathf.Ceil(upgradedamage);
						attack = (int)(attack + upgradedamage);
						this.ItemAttri[0] = attack;
						upgrade++;
						this.ItemAttri[4] = upgrade;
						this.UpgradeEffect();
						if (Attribute == 0 && Attributedicechance < this._AttributeP)
						{
							Attribute = abillityChange;
							this.ItemAttri[5] = Attribute;
							posiondamage = attack * (posionP * 0.01F);
							posiondamage = Mathf.Ceil(posiondamage);
							posion = (int)(posion + posiondamage);
							this.ItemAttri[1] = posion;
						}
						else
						{
							if (Attribute > 0)
							{
								posiondamage = attack * (posionP * 0.01F);
								posiondamage = Mathf.Ceil(posiondamage);
								posion = (int)(posion + posiondamage);
								this.ItemAttri[1] = posion;
							}
						}
						if (liferecoverydice < this._liferecoveryP)
						{
							liferecovery += liferecoveryP;
							this.ItemAttri[2] = liferecovery;
						}
						if (Manarecoverydice < this._ManarecoveryP)
						{
							Manarecovery += ManarecoveryP;
							this.ItemAttri[3] = Manarecovery;
						}
					}
					else
					{
						if (upgrade == 1 && this.totalCoin < cost * 0.03F)
						{
							this.goCashString = "cashopen";
							this.GoCashOpen();
							this.goCashClose.SetActiveRecursively(true);
							((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
						}
						else
						{
							if (upgrade > 1 && this.totalCoin >= cost * 0.02F * upgrade)
							{
								PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.02F * upgrade));
								upgradedamage = attack * (upgradeP * 0.01F);
								upgradedamage = Mathf.Ceil(upgradedamage);
								attack = (int)(attack + upgradedamage);
								this.ItemAttri[0] = attack;
								upgrade++;
								this.ItemAttri[4] = upgrade;
								this.UpgradeEffect();
								if (Attribute == 0 && Attributedicechance < this._AttributeP)
								{
									Attribute = abillityChange;
									this.ItemAttri[5] = Attribute;
									posiondamage = attack * (posionP * 0.01F);
									posiondamage = Mathf.Ceil(posiondamage);
									posion = (int)(posion + posiondamage);
									this.ItemAttri[1] = posion;
								}
								else
								{
									if (Attribute > 0)
									{
										posiondamage = attack * (posionP * 0.01F);
										posiondamage = Mathf.Ceil(posiondamage);
										posion = (int)(posion + posiondamage);
										this.ItemAttri[1] = posion;
									}
								}
								if (liferecoverydice < this._liferecoveryP)
								{
									liferecovery += liferecoveryP;
									this.ItemAttri[2] = liferecovery;
								}
								if (Manarecoverydice < this._ManarecoveryP)
								{
									Manarecovery += ManarecoveryP;
									this.ItemAttri[3] = Manarecovery;
								}
							}
							else
							{
								if (upgrade > 1 && this.totalCoin < cost * 0.02F * upgrade)
								{
									this.goCashString = "cashopen";
									this.GoCashOpen();
									this.goCashClose.SetActiveRecursively(true);
									((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
								}
							}
						}
					}
				}
			}
		}
		else
		{
			// A locked weapon below level 10 is told to buy first, and an owned one at level 10 is
			// told it is full; a locked weapon at level 10 gets no dialog.
			if (upgrade < 10 && this.weaponKey[this.ItemNumber].active == true)
			{
				this.goCashString = "upgrade";
				this.GoCashOpen();
				this.goCashClose.SetActiveRecursively(false);
				this.goCashText.Text = "Please buy the item first to upgrade.";
				((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
			else
			{
				if (upgrade == 10 && !this.weaponKey[this.ItemNumber].active)
				{
					this.goCashString = "upgrade";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(false);
					this.goCashText.Text = "You've been already fully upgrade.";
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
			}
		}
		// This runs on every path, so even a refused upgrade writes ItemAttri back under ItemName.
		this.ItemASave();
	}

	/// <summary>
	/// Upgrades the selected dragon one level with the same cost rule as Dragontext. The attack
	/// grows by 10% at tier 1 and by 5% above it, and a tier of 0 or below gives no attack growth.
	/// Life and mana recovery each grow by 5%, rounded up.
	/// </summary>
	public virtual void DragonUpgrade ()
	{
		int attack = RuntimeServices.UnboxInt32(this.DragonData[0]);
		int tier = RuntimeServices.UnboxInt32(this.DragonData[4]);
		int liferecovery = RuntimeServices.UnboxInt32(this.DragonData[1]);
		int liferecoveryP = 5;
		int Manarecovery = RuntimeServices.UnboxInt32(this.DragonData[2]);
		int ManarecoveryP = 5;
		int upgrade = RuntimeServices.UnboxInt32(this.DragonData[3]);
		float upgradedamage = default(float);
		float liferecoveryamount = default(float);
		float Manarecoveryamount = default(float);
		float cost = RuntimeServices.UnboxSingle(this.DragonData[5]);
		int upgradeP = default(int);
		if (tier == 1)
		{
			upgradeP = 10;
		}
		else
		{
			if (tier > 1)
			{
				upgradeP = 5;
			}
		}
		if (upgrade < 10 && !this.dragonKey[this.dragonNumber].active)
		{
			if (upgrade == 0 && this.totalCoin >= cost * 0.02F)
			{
				// The effect starts before the charge; the order does not matter, because
				// UpgradeEffectOff reloads the stats only 1.9 s later.
				this.UpgradeEffect();
				PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.02F));
				// The Bronze Dragon (200, 10, 100, tier 1) at level 0 costs 1000. It becomes
				// attack 220, life 11 (ceil of 0.5) and mana 105.
				upgradedamage = attack * (upgradeP * 0.01F);
				upgradedamage = Mathf.Ceil(upgradedamage);
				attack = (int)(attack + upgradedamage);
				this.DragonData[0] = attack;
				upgrade++;
				this.DragonData[3] = upgrade;
				liferecoveryamount = liferecovery * (liferecoveryP * 0.01F);
				liferecoveryamount = Mathf.Ceil(liferecoveryamount);
				liferecovery = (int)(liferecovery + liferecoveryamount);
				this.DragonData[1] = liferecovery;
				Manarecoveryamount = Manarecovery * (ManarecoveryP * 0.01F);
				Manarecoveryamount = Mathf.Ceil(Manarecoveryamount);
				Manarecovery = (int)(Manarecovery + Manarecoveryamount);
				this.DragonData[2] = Manarecovery;
			}
			else
			{
				if (upgrade == 0 && this.totalCoin < cost * 0.02F)
				{
					this.goCashString = "cashopen";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(true);
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else
				{
					if (upgrade == 1 && this.totalCoin >= cost * 0.03F)
					{
						this.UpgradeEffect();
						PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.03F));
						upgradedamage = attack * (upgradeP * 0.01F);
						upgradedamage = Mathf.Ceil(upgradedamage);
						attack = (int)(attack + upgradedamage);
						this.DragonData[0] = attack;
						upgrade++;
						this.DragonData[3] = upgrade;
						liferecoveryamount = liferecovery * (liferecoveryP * 0.01F);
						liferecoveryamount = Mathf.Ceil(liferecoveryamount);
						liferecovery = (int)(liferecovery + liferecoveryamount);
						this.DragonData[1] = liferecovery;
						Manarecoveryamount = Manarecovery * (ManarecoveryP * 0.01F);
						Manarecoveryamount = Mathf.Ceil(Manarecoveryamount);
						Manarecovery = (int)(Manarecovery + Manarecoveryamount);
						this.DragonData[2] = Manarecovery;
					}
					else
					{
						if (upgrade == 1 && this.totalCoin < cost * 0.03F)
						{
							this.goCashString = "cashopen";
							this.GoCashOpen();
							this.goCashClose.SetActiveRecursively(true);
							((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
						}
						else
						{
							if (upgrade > 1 && this.totalCoin >= cost * 0.02F * upgrade)
							{
								this.UpgradeEffect();
								PlayerPrefs.SetInt("bdcoins", this.totalCoin - UnityBuiltins.parseInt(cost * 0.02F * upgrade));
								upgradedamage = attack * (upgradeP * 0.01F);
								upgradedamage = Mathf.Ceil(upgradedamage);
								attack = (int)(attack + upgradedamage);
								this.DragonData[0] = attack;
								upgrade++;
								this.DragonData[3] = upgrade;
								liferecoveryamount = liferecovery * (liferecoveryP * 0.01F);
								liferecoveryamount = Mathf.Ceil(liferecoveryamount);
								liferecovery = (int)(liferecovery + liferecoveryamount);
								this.DragonData[1] = liferecovery;
								Manarecoveryamount = Manarecovery * (ManarecoveryP * 0.01F);
								Manarecoveryamount = Mathf.Ceil(Manarecoveryamount);
								Manarecovery = (int)(Manarecovery + Manarecoveryamount);
								this.DragonData[2] = Manarecovery;
							}
							else
							{
								if (upgrade > 1 && this.totalCoin < cost * 0.02F * upgrade)
								{
									this.goCashString = "cashopen";
									this.GoCashOpen();
									this.goCashClose.SetActiveRecursively(true);
									((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
								}
							}
						}
					}
				}
			}
		}
		else
		{
			// The refusal dialogs mirror those in Upgrade, using the dragon's lock key.
			if (upgrade < 10 && this.dragonKey[this.dragonNumber].active == true)
			{
				this.goCashString = "upgrade";
				this.GoCashOpen();
				this.goCashClose.SetActiveRecursively(false);
				this.goCashText.Text = "Please buy the item first to upgrade.";
				((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
			}
			else
			{
				if (upgrade == 10 && !this.dragonKey[this.dragonNumber].active)
				{
					this.goCashString = "upgrade";
					this.GoCashOpen();
					this.goCashClose.SetActiveRecursively(false);
					this.goCashText.Text = "You've been already fully upgrade.";
					((sound_shoot)this.storeSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
			}
		}
		// Saves DragonData under DragonName on every path, including refusals.
		this.DragonSave();
	}
}
