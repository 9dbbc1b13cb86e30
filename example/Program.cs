// Does the engine's part: builds one scene with every script on its object, fields set as the
// inspector would, runs a few seconds of frames on a fixed input timeline and prints what came of it.
using System;
using System.Linq;
using UnityEngine;

// Each object joins the engine's scene when it is constructed, placed at height 0; later code may
// move it, as it lowers the mirror plane to y = -1.
GameObject Make(string name, string tag, float x, float z)
{
    var made = new GameObject(name) { tag = tag };
    made.transform.position = new Vector3(x, 0, z);
    return made;
}

// Runs one 0.02-second frame per step until the count reaches seconds / 0.02, so Run(0.5f) gives
// about 25 frames; each frame adds 0.02 times Time.timeScale of game time.
void Run(float seconds)
{
    for (int frame = 0; frame < seconds / 0.02f; frame++)
    {
        Engine.Frame();
    }
}

// The first frame after Hold sees the control as down, and the first after Release sees it as up,
// because Frame clears both sets at its end.
void Press(object control)
{
    Input.Hold(control);
    Run(0.1f);
    Input.Release(control);
    Run(0.1f);
}

// A contact with an object of that tag, as the physics would deliver it.
void Contact(GameObject target, string message, string tag)
{
    // The partner is inactive, so tag searches never count it; a trigger message gets a Collider
    // on it, and any other message gets a Collision holding it.
    var other = new GameObject(tag) { tag = tag, active = false };
    target.SendMessage(message, message == "OnTriggerEnter" ? other.AddComponent<Collider>() : new Collision(other));
}

// Prefabs are inactive objects; fonts, textures and the skin are blank placeholders.
GameObject explosion = Make("Explosion", "Effect", 0, 0);
explosion.AddComponent<DesstroyOBJ>().time = 0.5f;
// An inactive prefab runs no scripts and is not found by tag, while copies made by Instantiate
// start active with copies of its components.
explosion.active = false;
// The bullet prefab is handed around as its Rigidbody; instantiating a component returns the
// matching component on the new copy.
Rigidbody bullet = Make("Bullet", "Bullet", 0, 0).AddComponent<Rigidbody>();
bullet.gameObject.AddComponent<DesstroyOBJ>().time = 1;
bullet.gameObject.active = false;
var blank = new Texture();

// Frame calls scripts object by object in the order they are added here, and GetComponent returns
// the first match, so reordering these lines can change results.
GameObject hero = Make("SuperHero", "Player", 0, 0);
hero.AddComponent<Rigidbody>();
Animator heroAnimator = hero.AddComponent<Animator>();
MyMouseLook look = hero.AddComponent<MyMouseLook>();
look.speed = 2;
look.lerpSpeed = 10;
hero.AddComponent<SuperHeroController>().teleport = Make("TeleportGate", "Untagged", 50, 50).transform;
hero.AddComponent<SuperHeroMovement>();
GUIControls controls = hero.AddComponent<GUIControls>();
controls.skin = new GUISkin();
// Every control shares one blank texture; the GUI buttons here test only their rectangle and never
// the image.
controls.up = controls.down = controls.left = controls.right = controls.run = controls.boost = blank;
controls.fly = controls.land = controls.fight = controls.blast = controls.block = controls.telekinesis = controls.website = blank;
controls.prefabBullet = controls.prefabBullet2 = bullet;
controls.shootPosition = controls.shootPosition2 = hero.transform;
controls.shootForce = controls.shootForce2 = 500;
Powers powers = hero.AddComponent<Powers>();
(powers.prefabBullet, powers.shootPosition, powers.shootForce) = (bullet, hero.transform, 500);
Powers1 powers1 = hero.AddComponent<Powers1>();
(powers1.prefabBullet, powers1.shootPosition, powers1.shootForce) = (bullet, hero.transform, 500);
Telekinesis telekinesis = hero.AddComponent<Telekinesis>();
(telekinesis.Tag, telekinesis.Distance, telekinesis.Speed, telekinesis.ObjDrag, telekinesis.ObjAnglularDrag) = ("Rock", 10, 50, 2, 1);
Health heroHealth = hero.AddComponent<Health>();
(heroHealth.player, heroHealth.playerObj, heroHealth.font) = (hero.transform, hero, new Font());

GameObject witch = Make("Witch", "Player", 5, 0);
witch.AddComponent<Rigidbody>();
Animator witchAnimator = witch.AddComponent<Animator>();
witch.AddComponent<MyMouseLook>();
witch.AddComponent<WitchController>();
witch.AddComponent<WitchMovement>();
Health1 witchHealth = witch.AddComponent<Health1>();
(witchHealth.player, witchHealth.playerObj) = (witch.transform, witch);

GameObject fighter = Make("Fighter", "Player", -5, 0);
fighter.AddComponent<Rigidbody>();
fighter.AddComponent<Animator>();
fighter.AddComponent<MyMouseLook>();
fighter.AddComponent<FighterMovement>();
Health2 fighterHealth = fighter.AddComponent<Health2>();
(fighterHealth.player, fighterHealth.playerObj) = (fighter.transform, fighter);
WeaponSwitch weapons = fighter.AddComponent<WeaponSwitch>();
weapons.weaponsArray = new[] { Make("Sword", "Untagged", -5, 0), Make("Staff", "Untagged", -5, 0) };

GameObject shooter = Make("Shooter", "Player", 10, 0);
Animator shooterAnimator = shooter.AddComponent<Animator>();
shooter.AddComponent<ShooterAnim>();
Shoot gun = shooter.AddComponent<Shoot>();
(gun.prefabBullet, gun.shootPosition, gun.shootForce) = (bullet, shooter.transform, 500);

GameObject player = Make("Player", "Player", -10, 0);
player.AddComponent<Rigidbody>();
MyMovement myMovement = player.AddComponent<MyMovement>();
// Three objects carry the MainCamera tag; the Fire2 report reads camZ.active, which is the active
// flag of camZ's whole object.
myMovement.cam = Make("Camera", "MainCamera", -10, -5).AddComponent<Camera>();
myMovement.camZ = Make("CameraZ", "MainCamera", -10, -2).AddComponent<Camera>();
Camera mainCamera = Make("MainCamera", "MainCamera", 0, -10).AddComponent<Camera>();
mainCamera.gameObject.AddComponent<Zoom>();
mainCamera.gameObject.AddComponent<si_screen_shot>();

GameObject enemy = Make("Enemy", "Enemy", 0, 20);
EnemyHealth enemyHealth = enemy.AddComponent<EnemyHealth>();
(enemyHealth.Effect, enemyHealth.enemy, enemyHealth.enemyObj) = (explosion, enemy.transform, enemy);
GameObject blast = Make("Blast", "Blast", 0, 15);
BlastLife blastLife = blast.AddComponent<BlastLife>();
(blastLife.Effect, blastLife.player) = (explosion, blast.transform);
GameObject pickup = Make("HealthPickup", "Health", 3, 3);
pickup.AddComponent<KillOnCollision>();
Rigidbody rock = Make("Rock", "Rock", 0, 6).AddComponent<Rigidbody>();
GameObject plane = Make("MirrorPlane", "Untagged", 0, 0);
plane.transform.position = new Vector3(0, -1, 0);
GameObject reflection = Make("Reflection", "Untagged", 0, 0);
Mirror mirror = reflection.AddComponent<Mirror>();
(mirror.objectBeforeMirror, mirror.mirrorPlane) = (hero, plane);
Skybox sky = Make("Sky", "Untagged", 0, 0).AddComponent<Skybox>();
sky.material = new Material();
// The final report reads this skybox material's main texture as a WebCamTexture to see whether it
// is playing.
sky.gameObject.AddComponent<WebCam>().Sky = sky;

// The timeline: each script set going once.
Run(0.1f);
foreach (GameObject walker in new[] { hero, witch, fighter, player })
{
    Contact(walker, "OnCollisionEnter", "Floor");
}
// Axes keep their values across frames until they are set again, so these apply through both runs
// below.
Input.SetAxis("Vertical", 1);
Input.SetAxis("Horizontal", 0.5f);
Run(0.5f);
Input.Hold("Run");
Run(0.5f);
// An animator parameter that was never set reads as 0, so a printed 0 may mean that no script
// wrote it.
Console.WriteLine($"running: super hero Walk {heroAnimator.GetFloat("Walk")}; witch Walk {witchAnimator.GetFloat("Walk")}, Run {witchAnimator.GetFloat("Run")}, Turn {witchAnimator.GetFloat("Turn")}");
Input.Release("Run");
Input.SetAxis("Vertical", 0);
Input.SetAxis("Horizontal", 0);
Press("Jump");
// Frame scales each step by Time.timeScale, so a changed scale also changes the game time and the
// number of FixedUpdate calls in each frame.
Input.Hold("Slow");
Run(0.2f);
Console.WriteLine($"slow motion: time scale {Time.timeScale}");
Input.Release("Slow");
Input.Hold("Fire1");
Run(0.2f);
Console.WriteLine($"telekinesis: rock velocity {rock.velocity}, gravity {rock.useGravity}, Attack2 {heroAnimator.GetBool("Attack2")}");
Input.Release("Fire1");
Input.Hold("Fire2");
Run(0.1f);
Console.WriteLine($"Fire2: field of view {mainCamera.fieldOfView:F1}, camZ active {myMovement.camZ.active}");
Input.Release("Fire2");
// Each button gets its own press, 0.1 s held and then 0.1 s released, so no two buttons are down
// in the same frame.
foreach (string button in new[] { "Block", "Attack", "Attack3", "Teleport", "Telekinesis" })
{
    Press(button);
}
Press(KeyCode.Z);
Press(KeyCode.LeftShift);
Input.Hold(KeyCode.R);
Run(0.1f);
Console.WriteLine($"shooter: Run {shooterAnimator.GetFloat("Run")}; witch: Jump {witchAnimator.GetBool("Jump")}, Attack {witchAnimator.GetBool("Attack")}");
Input.Release(KeyCode.R);
// The pointer is in GUI coordinates with y growing downward; (640, 360) is the middle of the
// default 1280 by 720 screen.
Input.pointer = new Vector3(640, 360, 0);
Input.SetAxis("Mouse X", 1);
// Mouse button 0 is held as the int 0, and GUI.RepeatButton is true in every frame of the hold
// while the pointer is inside.
Input.Hold(0);
Run(0.3f);
Input.Release(0);
Input.SetAxis("Mouse X", 0);
// Each point gets one press, and GUI.Button is true only in the first frame after it, for a
// rectangle holding the point with its right and bottom edges excluded.
foreach ((float x, float y) in new[] { (1000f, 460f), (1070f, 530f), (920f, 530f), (60f, 20f), (1060f, 20f), (600f, 50f) })
{
    Input.pointer = new Vector3(x, y, 0);
    Press(0);
}
Contact(hero, "OnCollisionExit", "Floor");
Press(KeyCode.Print);
Contact(enemy, "OnTriggerEnter", "Bullet");
Contact(pickup, "OnTriggerEnter", "Player");
Contact(hero, "OnTriggerEnter", "Punch1");
Contact(witch, "OnTriggerEnter", "Kick");
Contact(fighter, "OnTriggerEnter", "Blast");
for (int hit = 0; hit < 4; hit++)
{
    Contact(blast, "OnTriggerEnter", "Enemy");
}
// Wire spheres drawn here are collected, and the final report reads the radius of the first one.
hero.SendMessage("OnDrawGizmosSelected");
// This frame lets destroys that are already due take effect and resumes routines that wait for the
// end of the frame.
Run(0.1f);

// Tag searches skip inactive objects, so neither the prefabs nor the contact partners are counted.
Console.WriteLine($"bullets and explosions flying: {GameObject.FindGameObjectsWithTag("Bullet").Length + GameObject.FindGameObjectsWithTag("Effect").Length}");
Run(1.5f);
foreach (GameObject walker in new[] { hero, witch, fighter, player, reflection })
{
    Console.WriteLine($"{walker.name} at {walker.transform.position}");
}
// GUI.labels is cleared at the start of every frame, so this lists only the last frame's labels.
Console.WriteLine("labels: " + string.Join(", ", GUI.labels.Select(l => $"\"{l.text}\" at ({l.rect.x}, {l.rect.y})")));
Console.WriteLine($"super hero: AntiGravity {heroAnimator.GetBool("AntiGravity")}, Attack {heroAnimator.GetBool("Attack")}, Attack3 {heroAnimator.GetBool("Attack3")}, Block {heroAnimator.GetBool("Block")}");
Console.WriteLine($"weapon: {weapons.currentWeapon.name}; sky playing: {((WebCamTexture)sky.material.mainTexture).isPlaying}; telekinesis reach drawn: {Gizmos.wireSpheres[0].radius}");
// An object tests false once Frame's end-of-frame pass has marked it destroyed, so only those
// objects are named.
Console.WriteLine("destroyed: " + string.Join(", ", new[] { enemy, pickup, blast }.Where(gone => !gone).Select(gone => gone.name))+ $"; bullets and explosions left: {GameObject.FindGameObjectsWithTag("Bullet").Length + GameObject.FindGameObjectsWithTag("Effect").Length}");
Console.WriteLine($"URL opened: {Application.openedURL}");
// Application.dataPath is the working directory's Data folder, so the "/.." puts the printed file
// directly in the working directory.
Console.WriteLine($"screenshot: {System.IO.Path.GetFullPath(Application.dataPath + "/../SavedScreen.png")}");
