/*
 * Shows a popup that summarises a saved progress record and lets the player restore it. Open
 * stores the record in a static array before the panel prefab is created, so Start and then init
 * can read it. download copies the coin total and one more value into PlayerPrefs and then closes
 * the panel. callback hides the mask and deactivates the panel.
 */
using UnityEngine;
using Language;
using UnityEngine.UI;
public class DateSavePanl : tanchuang {
	public Text title;
	public  Text content;
	public  Text content1;
	private string[] contry = new string[]{"English", "Deutsch", "Français", "Italiano","Español","Nederlands","Dansk",
							     	"Country8", "Country9", "Country10", "Country11", "Country12", "Country13", "Country14", "Country15", "Country16", "Country17", "Country18", "Country19"};
	private string[] level = new string[]{"Level {0}", "Ebene {0}", "Niveau {0}", "Livello {0}", "Nivel {0}",
								"Nível {0}", "Úroveň {0}", "Niveau {0}", "Taso {0}", "Szint {0}", "Tingkat {0}", "Tahap {0}", 
								"Niveau {0}", "Nivå {0}", "Poziom {0}", "Уровень {0}", "Nivå {0}", "Seviye {0}", "Səviyyə {0}"};
	private string[] coin = new string[]{"Coins", "Münzen", "Monnaie", "Monete","Monedas","Moedas","Mince","Mønter",
						"Kolikot","Érmék","Koin","Syiling","Munten","Mynter","Monety","Монеты","Mynt","Madeni","Sikkələr"};
	/// <summary>
	/// Shared record set by Open. Indices 0 to 6 hold per-entry values shown with the level
	/// strings, 7 holds the coin total and 8 holds the value stored under hsales. It must be set
	/// before the panel's Start runs.
	/// </summary>
	static int[] data;
							
	void Start()
	{
		this.title.text = LanguageService.Instance.GetStringByKey("Data Save", string.Empty);
		init ();
	}
	public static void Open(int[] arr)
	{
		data = arr;
		ShareClass.fbbtnPosition();
		tanchuang.CreatPrefabsForName ("DateSavePanl", 0f, true);
	}
	public void init()
	{
		// Builds two parallel columns, labels in content and numbers in content1. The coin row
		// always comes first, then each of entries 0 to 6 may add a row. Example: data
		// {5,1,0,0,0,0,0,120} with the coin label Coins gives labels "Coins\nEnglish\n" and values
		// "120\nLevel 5\n".
		string values = string.Format ("{0}\n", data [7]);
		string labels = coin [ShareClass.languageNow] + "\n";
		for (int i = 0; i<7; i++) 
		{
			// Values of 0 or 1 are skipped, so an entry must exceed 1 to be listed.
			if (data [i] > 1) 
			{
				labels+= contry[i] + "\n";
				values += string.Format (level [i], data[i])+ "\n";
			}
		}
		this.content.text = labels;
		this.content1.text = values;
		ShareClass.zhepanlset (true);
		base.gameObject.SetActive (true);
		appearAction (base.transform, 0f);
	}
	public void guan()
	{
		PlaySound.Psound.playsound (PlaySound.SoundEnum.SoundClick);
		backAction (base.transform, 0f);
	}
	public void download()
	{
		// Sets several PlayerPrefs flags, then overwrites the stored coin total with the record's
		// value rather than adding to it. It then calls ShareClass.loginGx and addcoin(0) before
		// closing.
		PlayerPrefs.SetInt("huaciyd",1);
		PlayerPrefs.SetInt("havedicyd",0);
		PlayerPrefs.SetInt("hintyd",1);
		PlayerPrefs.SetInt("mulhintLV",1);
		PlayerPrefs.SetInt("buykeyyd4_6",-1);
		PlayerPrefs.SetInt("Totalcoin",data[7]);	
		PlayerPrefs.SetInt("hsales",data[8]);	
		ShareClass.loginGx();
		scjinbi.single.addcoin(0);
		guan ();

	}
	public void Submit()
	{
		guan ();
	}
	protected override void callback ()
	{
		// Undoes what init turned on by hiding the mask and deactivating the panel.
		ShareClass.zhepanlset (false);
		base.gameObject.SetActive (false);
	}
	void OnEnable ()
	{
		tanchuang.nowPopup = this;
	}
	public override void tyback ()
	{
		base.tyback ();
		guan ();
	}
}
