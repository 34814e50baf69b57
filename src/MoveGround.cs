/*
 * Handles one breakable block that is hit through React, which the trigger scripts call with
 * SendMessage. Each hit lowers heal by an amount set by the hit source and the block's material
 * tier. Once heal drops to zero or below, or a hitSource 3 or 5 marker is set, the block adds loot
 * or healing to static counters in MainSc and HeroMove. It then spawns crash effects and back-wall
 * pieces, destroys itself and lowers MainSc.countH. Update also removes the block once it is more
 * than 7 units above CubeMove.cubeY.
 */
using UnityEngine;

public class MoveGround : MonoBehaviour {

public Transform CrashObj;


public AudioClip snd3s;
public AudioClip sndgas;
public Transform CrashZol;
public Transform CrashZol2;
public Transform CrashZol3;


/// <summary>
/// Every block starts at 100. The values -1001 and -1005 are markers written by hitSource 3 and 5,
/// not health left after damage.
/// </summary>
int heal=100;
int dopdam;

int vib;

/// <summary>
/// hitSource picks what hit the block: 1 = pick, damage by block tier; 2 = flat 100; 3 = break
/// with no loot; 5 = break with loot.
/// </summary>
void React(int hitSource){

if (hitSource == 1) {
// dopdam is reread on every pick hit, so a changed HeroMove.dopdamage counts from the next hit.
// Reading material clones it, and Unity names the clone with " (Instance)", so the names below
// carry that suffix. A material in none of the groups takes no pick damage.
dopdam=HeroMove.dopdamage;
//////////////////1////////////
if (gameObject.GetComponent<Renderer>().material.name == "zemlya8 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "zemlya7 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z6iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z6zoloto (Instance)"||gameObject.GetComponent<Renderer>().material.name == "zemlya6 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "zemlya1 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z1zoloto (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z1iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z1kis (Instance)") {
 heal-=100;

}
//////////////////2////////////
 else if (gameObject.GetComponent<Renderer>().material.name == "zemlya2 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z2zoloto (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z2iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z2kis (Instance)") {
 // With dopdam 0, a tier-2 block goes 100 to 20 to -60, so it breaks on the second hit.
 heal-=80+dopdam;

}
//////////////////3////////////
 else if (gameObject.GetComponent<Renderer>().material.name == "zemlya3 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z3zoloto (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z3iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z3cryst (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z3kis (Instance)") {
 // With dopdam 0, a tier-3 block goes 100, 65, 30, -5, so it breaks on the third hit.
 heal-=35+dopdam;

}
//////////////////4////////////
 else if (gameObject.GetComponent<Renderer>().material.name == "zemlya4 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z4cryst (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z4kis (Instance)") {
 heal-=50;

}
//////////////////5////////////
 else if (gameObject.GetComponent<Renderer>().material.name == "zemlya5 (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z5cryst (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z5kis (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z5iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "z5zoloto (Instance)") {
 // At 15 per hit, a tier-5 block needs seven hits: 100 minus 105 gives -5.
 heal-=15;

}
//////////////////7////////////
 else if (gameObject.GetComponent<Renderer>().material.name == "z7iron (Instance)"||gameObject.GetComponent<Renderer>().material.name == "zemlya7 (Instance)") {
 heal-=100;

}

}
else if (hitSource == 2) {
 // A flat 100 breaks a full-health block at once, since 100 minus 100 is 0 and the heal<=0 branch
 // accepts 0.
 heal-=100;

}
else if (hitSource == 3) {
 // The exact value -1001 selects the no-loot branch below. The value -1005 misses that test and
 // falls through to the heal<=0 branch, which pays out loot.
 heal=-1001;

}
else if (hitSource == 5) {
 heal=-1005;

}

if (heal==-1001) {
// Integer Random.Range excludes its upper bound, so vib is 1 to 4, and CrashObj spawns with a 1 in
// 4 chance.
vib = Random.Range(1, 5);

if (gameObject.GetComponent<Renderer>().material.name == "z7iron (Instance)") {
// Breaking a z7iron block sets the hero's life to 0 on both break paths, whether or not loot would
// apply.
HeroMove.live=0;

Instantiate(CrashZol2, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);

Instantiate (MainSc.gast, new Vector3 (1f, gameObject.transform.position.y, -5f), MainSc.gast.rotation);

 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(sndgas, gameObject.transform.position);}

}else if (vib == 1) {
Instantiate (CrashObj, gameObject.transform.position, gameObject.transform.rotation);
}

// Unity runs Destroy at the end of the frame, so the transform reads further down still see this
// block's position.
Destroy(gameObject);

// countH drops by exactly one for each block removed, whether by a no-loot break, a loot break or
// scrolling off screen.
MainSc.countH-=1;
///////////////Инст задней земли

Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+0.5f), Quaternion.Euler(0f,0f,180f));
// Only the edge columns at x -7 and 7 get an extra side panel, turned outward and tinted white.
// The float comparison is exact, so a block must sit exactly on those x values.
if (gameObject.transform.position.x == -7) {Transform backInst3 = Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x-0.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.Euler(0f,270f,180f)); backInst3.GetComponent<Renderer>().material.color  = new Color(1F,1F,1F,1.0F);}
if (gameObject.transform.position.x == 7) {Transform backInst2 = Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x+0.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.Euler(0f,90f,180f)); backInst2.GetComponent<Renderer>().material.color  = new Color(1F,1F,1F,1.0F);}

} else if (heal<=0) {

if (gameObject.GetComponent<Renderer>().material.name == "z7iron (Instance)") {
HeroMove.live=0;

Instantiate(CrashZol2, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
Instantiate (MainSc.gast, new Vector3 (1f, gameObject.transform.position.y, -5f), MainSc.gast.rotation);

 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(sndgas, gameObject.transform.position);}

}else if (gameObject.tag == "zlato") {
// Each resource counter stops at 99; a further pickup still breaks the block but adds nothing.
if (MainSc.zlatoint<99){MainSc.zlatoint+=1;}
Instantiate(CrashZol, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd3s, gameObject.transform.position);}
}else if (gameObject.tag == "iron" && MainSc.glub>150) {
if (MainSc.uranint<99){MainSc.uranint+=1;}
Instantiate(CrashZol3, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd3s, gameObject.transform.position);}
}else if (gameObject.tag == "iron") {
if (MainSc.ironint<99){MainSc.ironint+=1;}
Instantiate(CrashZol, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd3s, gameObject.transform.position);}
}else if (gameObject.tag == "cryst") {
if (MainSc.crystint<99){MainSc.crystint+=1;}
Instantiate(CrashZol, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd3s, gameObject.transform.position);}
}else if (gameObject.tag == "kis") {
// Healing is clamped: with live 95 and maxlive 100, 105 exceeds the cap, so live is set to 100.
if (HeroMove.live+10 > HeroMove.maxlive){HeroMove.live=HeroMove.maxlive;}else{HeroMove.live+=10;}
Instantiate(CrashZol, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z-0.5f), Quaternion.identity);
 if (Global.zvukda)
		{AudioSource.PlayClipAtPoint(snd3s, gameObject.transform.position);}
}else if (gameObject.tag == "zazaz") {
// A zazaz block gives no resource; it only spawns CrashObj before the shared cleanup below.
Instantiate (CrashObj, gameObject.transform.position, gameObject.transform.rotation);
}







///////////////Инст задней земли

Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z+0.5f), Quaternion.Euler(0f,0f,180f));
if (gameObject.transform.position.x == -7) {Transform backInst3 = Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x-0.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.Euler(0f,270f,180f)); backInst3.GetComponent<Renderer>().material.color  = new Color(1F,1F,1F,1.0F);}
if (gameObject.transform.position.x == 7) {Transform backInst2 = Instantiate(MainSc.backprefab2, new Vector3(gameObject.transform.position.x+0.5f, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.Euler(0f,90f,180f)); backInst2.GetComponent<Renderer>().material.color  = new Color(1F,1F,1F,1.0F);}




Destroy(gameObject);

MainSc.countH-=1;

}
}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

// A positive value means the block sits above the cube.
float HeroDistance = transform.position.y - CubeMove.cubeY;


//////// Del off screen
if (HeroDistance>7) {
			// Blocks more than 7 units above the cube are removed without loot.
			Destroy(gameObject);
MainSc.countH-=1;
}
	}
}
