/*
 * Builds and extends a grid of block objects that scroll upward as this object descends, and keeps
 * the on-screen counters current. Start loads saved counters and upgrade levels from PlayerPrefs
 * into static fields, then lays out seven starting rows of 15 blocks. Every Update turns this
 * object's height into a depth value. While countH is under 90, it also spawns one more row below
 * the last. For each cell a random roll and the depth band pick the block prefab. The depth band
 * then picks that prefab's shared material, with random blending near band boundaries, and sets
 * the background material.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class MainSc : MonoBehaviour {

	/// <summary>
	/// Y coordinate of the next row to spawn. Start builds rows 7 down to 1 and leaves it at 0, and
	/// each row built in Update lowers it by one.
	/// </summary>
	public static int vsegoH = 0;
	/// <summary>
	/// Width in depth units of the random blend zone just above a layer boundary. The background
	/// also waits this far past a boundary before switching.
	/// </summary>
	private int smesh = 7;
	/// <summary>
	/// Depth boundaries in ascending order. Generation compares glub against them mostly with
	/// strict inequalities, so a depth exactly equal to a boundary can miss both neighbouring
	/// bands.
	/// </summary>
	private int sloy1 = 6;
	private int sloy2 = 30;
	private int sloy3 = 60;
	private int sloy4 = 90;
	private int sloy5 = 120;
	private int sloy6 = 150;
	private int sloy7 = 180;
	private int sloy8 = 210;
	private int sloy9 = 240;
	private int sloy10 = 300;
	private int sloy11 = 310;
	public Transform prefab;
	/// <summary>
	/// Count of counted blocks spawned so far. Update adds rows only while this is below 90, and
	/// backprefab cells do not add to it.
	/// </summary>
	public static int countH;
	public UnityEngine.UI.Text guitext;
	public Transform prefab2;
	public Transform prefab3;
	public Transform prefab4;
	public Transform prefab5;
	public UnityEngine.UI.Text grentxt;
	public UnityEngine.UI.Text daytext;
	public static int dayint;
	public static int grenint;
	public UnityEngine.UI.Text grentxt2;
	public static int grenint2;
	public UnityEngine.UI.Text radtxt;
	public static int radint;
	public GUIText zlatotxt;
	public static int zlatoint;
	public GUIText irontxt;
	public static int ironint;
	public GUIText crysttxt;
	public static int crystint;
	public GUIText urantxt;
	public static int uranint;
	/// <summary>
	/// Current depth, recomputed each Update from this object's y and never negative.
	/// </summary>
	public static float glub;
	public Material z1zoloto;
	public Material z1iron;
	public Material z1zem;
	public Material z1kis;
	public Material bzem1;
	public Material z2zoloto;
	public Material z2iron;
	public Material z2zem;
	public Material z2kis;
	public Material bzem2;
	public Material z3zoloto;
	public Material z3iron;
	public Material z3zem;
	public Material z3kis;
	public Material z3cryst;
	public Material bzem3;
	public Material z4zem;
	public Material z4kis;
	public Material z4cryst;
	public Material bzem4;
	public Material z5zem;
	public Material z5zoloto;
	public Material z5iron;
	public Material z5cryst;
	public Material z5kis;
	public Material bzem5;
	public Material z6zem;
	public Material bzem6;
	public Material z6zoloto;
	public Material z6iron;
	public Material z7zem;
	public Material bzem7;
	public Material z7iron;
	public Material z8zem;
	public Material bzem8;
	/// <summary>
	/// Per-layer material picks for the block type chosen in the current cell. They persist between
	/// cells, so a branch that leaves one unset keeps the value from an earlier cell.
	/// </summary>
	private Material tekmat1;
	private Material tekmat2;
	private Material tekmat3;
	private Material tekmat4;
	private Material tekmat5;
	private Material tekmat6;
	private Material tekmat7;
	private Material tekmat8;
	private Material tekmat11;
	public Transform backprefab;
	public static Transform backprefab2;
	private int rand;
	private Transform tekobj;
	public Shader shader1;
	public Shader shader2;
	public GameObject arrowLeft;
	public GameObject arrowRight;
	private int vib;
	private int vib2;
	public static Transform gast;
	public Transform gasor;
	public static int _upkirka;
	public static int _upkis;
	public static int _updrill;

	void Start () {
		Debug.Log ("Start MainSc");
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			arrowLeft.SetActive (true);
			arrowRight.SetActive (true);
		}
		// GetInt returns 0 for a missing key, so on the first run the day counter is stored as 1
		// before being read.
		if (PlayerPrefs.GetInt ("daypref") == 0) {
			PlayerPrefs.SetInt ("daypref", 1);
			PlayerPrefs.Save ();
		}
		dayint = PlayerPrefs.GetInt ("daypref"); //дни
		daytext.text = dayint.ToString();
		grenint = PlayerPrefs.GetInt("grenpref"); // кол-во грантов
		grenint2 = PlayerPrefs.GetInt("grenpref2"); // кол-во грантов
		radint = PlayerPrefs.GetInt("radpref"); // кол-во рад
		ironint = PlayerPrefs.GetInt("ironpref"); // кол-во железа
		zlatoint = PlayerPrefs.GetInt("zlatopref"); // кол-во золота
		crystint = PlayerPrefs.GetInt("crystpref"); // кол-во хрусталя
		uranint = PlayerPrefs.GetInt("uranpref"); // кол-во урана
		_upkirka = PlayerPrefs.GetInt("upkirkapref"); //ур кирки
		_updrill = PlayerPrefs.GetInt("updrillpref"); //ур бура
		_upkis = PlayerPrefs.GetInt("upkispref"); //ур кислорода
		// Static copies such as gast and backprefab2 let other code reach these inspector objects
		// without a reference to this component.
		gast = gasor;
		shader1 = Shader.Find("Diffuse");
		shader2 = Shader.Find("Transparent/Diffuse");
		backprefab.GetComponent<Renderer>().sharedMaterial = bzem1;
		backprefab2 = backprefab;
			
			vsegoH = 7;
			countH = 0;
			int x = -7;
			// Materials are set on the prefab assets themselves, so every clone made afterwards
			// starts with them.
			prefab.GetComponent<Renderer>().sharedMaterial = z1zem;
			prefab2.GetComponent<Renderer>().sharedMaterial = z1zoloto;
			prefab3.GetComponent<Renderer>().sharedMaterial = z1iron;
			prefab4.GetComponent<Renderer>().sharedMaterial = z3cryst;
			prefab5.GetComponent<Renderer>().sharedMaterial = z1kis;
			// Example: the first row has y = 7 and vsegoH = 7 and fills x = -7..7. After seven
			// rows vsegoH is 0, where Update continues.
			for (int y = 7; y > 0; y--) {
				for (int z = 0; z < 15; z++) {
					// Range with int arguments excludes the maximum, giving 1..14, so roughly one
					// cell in 14 becomes iron on rows 4 to 1.
					vib = UnityEngine.Random.Range (1, 15);
					if (vib == 3 && y < 5) {
						// Uses vsegoH while the other branch uses y. They are equal here because
						// both start at 7 and drop by one per row.
						Instantiate (prefab3, new Vector3 (x, vsegoH, 0), Quaternion.identity);
					} else {
						Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);
					}
					x++;
				}
				vsegoH--;
				x = -7;
			}
	}

	void Update () {
			// Depth grows as the object moves down. For example, y = -24 gives (-24 - 6) * -1 =
			// 30.
			glub = (transform.position.y - 6) * -1; // Определение глубины
			if (glub < 0) // обходим проблему с минусовой глубиной
				glub = 0;
			guitext.text = string.Format ("{0:F0}", glub);  //вывод на гуи глубины
			grentxt.text = grenint.ToString (); // Вывод на гуи кол-во грантов
			grentxt2.text = grenint2.ToString (); // Вывод на гуи кол-во грантов
			radtxt.text = radint.ToString (); // Вывод на гуи кол-во рад
			zlatotxt.text = zlatoint.ToString (); // Вывод на гуи кол-во золотых
			irontxt.text = ironint.ToString (); // Вывод на гуи кол-во железных
			crysttxt.text = crystint.ToString (); // Вывод на гуи кол-во хрустальных
			urantxt.text = uranint.ToString (); // Вывод на гуи кол-во урановых
			// Checked once per frame, so a full row of 15 is built even if countH passes 90
			// partway through it.
			if (countH < 90) {

				int x = -7;
				// Here y only counts the 15 columns, while x walks from -7 to 7 in step.
				for (int y = 0; y < 15; y++,x++) {
					vib = UnityEngine.Random.Range (1, 15);
					vib2 = UnityEngine.Random.Range (1, 8);

					// Chooses the background by depth, e.g. bzem1 below 37, bzem2 from 37 to 60,
					// and bzem3 from 67 to 90. Between 60 and 67, and at other boundary gaps, no
					// branch matches and the previous material stays.
					if (glub < sloy2 + smesh && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem1)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem1;
					else if (glub > sloy2 + smesh && glub < sloy3 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem2)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem2;
					else if (glub > sloy3 + smesh && glub < sloy4 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem3)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem3;
					else if (glub > sloy4 + smesh && glub < sloy5 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem4)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem4;
					else if (glub > sloy5 + smesh && glub < sloy6 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem5)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem5;
					else if (glub > sloy6 + smesh && glub < sloy7 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem6)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem6;
					else if (glub > sloy7 + smesh && glub < sloy8 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem7)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem7;
					else if (glub > sloy8 + smesh && glub < sloy9 && backprefab.GetComponent<Renderer> ().sharedMaterial != bzem8)
						backprefab.GetComponent<Renderer> ().sharedMaterial = bzem8;
					
					// Определение на какой глубине создавать определенные обьекты
					if ((vib == 1 && glub > sloy1 && glub < sloy3) || (vib == 1 && glub > sloy5 && glub < sloy7)) { // Золото
						// Gold needs roll 1 at depth 6–60 or 120–180. The branches are tried in
						// order and the first match wins, so each later branch only sees cells the
						// earlier ones did not take.
						tekobj = prefab2;
						tekmat1 = z1zoloto;
						tekmat2 = z2zoloto;
						tekmat3 = z3zoloto;
						tekmat5 = z5zoloto;
						tekmat6 = z6zoloto;
						tekmat7 = z6zoloto;
					} else if ((vib == 2 && glub < sloy3) || (vib == 2 && glub > sloy7 && glub < sloy8) 
					          || (vib == 10 && glub > sloy7 && glub < sloy8) || (vib == 11 && glub > sloy7 && glub < sloy8) || (vib == 2 && glub > sloy5 && glub < sloy7)) { // Железо
						// Iron takes roll 2 above 60 or between 120 and 180. Between 180 and 210
						// it takes rolls 2, 10 and 11, tripling its share there.
						tekobj = prefab3;
						tekmat1 = z1iron;
						tekmat2 = z2iron;
						tekmat3 = z3iron;
						tekmat4 = z3iron;
						tekmat5 = z5iron;
						tekmat7 = z7iron;
						tekmat6 = z6iron;
						tekmat8 = z7iron;
					} else if (vib == 3 && glub > sloy3 && glub < sloy5) {//хрусталь
						// Crystal is limited to depths 60–120 with roll 3.
						tekobj = prefab4;
						tekmat1 = z3cryst;
						tekmat2 = z3cryst;
						tekmat3 = z3cryst;
						tekmat4 = z4cryst;
						tekmat5 = z5cryst;
					} else if (vib == 4 && vib2 == 2 && glub < sloy5) { // Кислород
						// Needs both rolls, vib 4 and vib2 2, so about 1 cell in 98 above depth
						// 120.
						tekobj = prefab5;
						tekmat1 = z1kis;
						tekmat2 = z2kis;
						tekmat3 = z3kis;
						tekmat4 = z4kis;
						tekmat5 = z5kis;
					} else if (vib == 5 && glub > sloy4 && glub < sloy5) { // Гранты
						// Rolls 5, 6 and 7 between depths 90 and 120 give backprefab cells, about
						// 3 in 14.
						tekobj = backprefab;
					} else if (vib == 6 && glub > sloy4 && glub < sloy5) { // Гранты
						tekobj = backprefab;
					} else if (vib == 7 && glub > sloy4 && glub < sloy5) { // Гранты
						tekobj = backprefab;
					}
					else if (glub > sloy9 && glub < sloy10) { 
								// These deep bands pick prefab without touching the tekmat fields,
								// so earlier picks carry over.
								tekobj = prefab;
							} else if (glub > sloy10 && glub < sloy11) {
								tekobj = prefab;
							} else {
						// Earth is the fallback and is the only branch that sets tekmat1 through
						// tekmat8 and tekmat11 together.
						tekobj = prefab; // Если ничего не нав глубине - земля
						tekmat1 = z1zem;
						tekmat2 = z2zem;
						tekmat3 = z3zem;
						tekmat4 = z4zem;
						tekmat5 = z5zem;
						tekmat6 = z6zem;
						tekmat7 = z7zem;
						tekmat8 = z8zem;
						tekmat11 = z8zem;
					}

					if (tekobj != backprefab) {
						countH++;
						// Первый слой GUI
						if (glub < sloy1 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat1) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat1;
						}
						// "Смесь" movile   
						if (glub >= sloy2 - smesh && glub <= sloy2) {
							// Range(1, 3) yields 1 or 2, giving an even split between the two
							// layer materials.
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat1;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat2;
							}
						}
						// The band rule runs before the next blend rule, so in the blend zone the
						// blend wins. At depth 55 tekmat2 is set here, then half the time replaced
						// by tekmat3.
						if (glub > sloy2 && glub < sloy3 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat2) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat2;
						}
						if (glub >= sloy3 - smesh && glub <= sloy3) {
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat2;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat3;
							}
						}
						if (glub > sloy3 && glub < sloy4 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat3) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat3;
						}
						// The boundary at sloy4 has no blend zone, so depth 90 to 91 switches
						// straight to tekmat4.
						if (glub > sloy4 && glub < sloy5 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat4) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat4;
						}
						// Example at depth 115: tekmat4 was just applied, then a roll of 2
						// replaces it with tekmat5.
						if (glub >= sloy5 - smesh && glub <= sloy5) {
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat4;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat5;
							}
						}
						if (glub > sloy5 && glub < sloy6 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat5) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat5;
						}
						if (glub >= sloy6 - smesh && glub <= sloy6) {
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat5;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat6;
							}
						}
						if (glub > sloy6 && glub < sloy7 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat6) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat6;
						}
						if (glub >= sloy7 - smesh && glub <= sloy7) {
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat6;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat7;
							}
						}
						if (glub > sloy7 && glub < sloy8 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat7) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat7;
						}
						if (glub >= sloy8 - smesh && glub <= sloy8) {
							rand = UnityEngine.Random.Range (1, 3);
							if (rand == 1) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat7;
							} else if (rand == 2) {
								tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat8;
							}
						}
						if (glub > sloy8 && glub < sloy9 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat8) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat8;
						}
						if (glub > sloy10 && glub < sloy11 && tekobj.transform.GetComponent<Renderer> ().sharedMaterial != tekmat8) {
							tekobj.transform.GetComponent<Renderer> ().sharedMaterial = tekmat11;
						}
						// Between depths 240 and 300 the increment is undone and nothing is
						// spawned, leaving empty rows.
						if (glub > sloy9 && glub < sloy10) {
							countH--;
						} else {
							// Clones whose material is z5zem get tagged so other code can find
							// them by tag.
							Transform al = Instantiate (tekobj, new Vector3 (x, vsegoH, 0), Quaternion.identity);
							if (al.tag != "zazaz"  && al.GetComponent<Renderer> ().sharedMaterial == z5zem) {
								al.tag = "zazaz";
							}
						}
					} else if (tekobj == backprefab) {
						// Backprefab cells sit half a unit behind the row, flipped 180 degrees
						// about z.
						Instantiate (tekobj, new Vector3 (x, vsegoH, 0.5f), Quaternion.Euler (0, 0, 180));
						// At the two edge columns, extra side pieces at x - 0.5 and x + 0.5 close
						// off the row. Setting color through material gives each clone its own
						// copy instead of changing the shared asset.
						if (x == -7) {
							Transform al = Instantiate (tekobj, new Vector3 (x - 0.5f, vsegoH, 0), Quaternion.Euler (0, 270, 180));
							al.GetComponent<Renderer> ().material.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
						} 
						if (x == 7) {
							Transform al = Instantiate (tekobj, new Vector3 (x + 0.5f, vsegoH, 0), Quaternion.Euler (0, 90, 180));
							al.GetComponent<Renderer> ().material.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
							}
					}

				}
				// Each new row sits one unit below the previous one.
				vsegoH--;

			}
	}
}
