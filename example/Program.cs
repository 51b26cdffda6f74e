// The start. Unity would load a scene and run it; this does that part and no more: it builds one small scene in code,
// with the inspector fields filled, steps the player loop with some input, and what a player would see or hear is the
// log the engine stand-in writes.
using System.Linq;
using UnityEngine;

GameObject Thing(string name, string tag = "Untagged", bool active = true)
{
    GameObject thing = new GameObject(name) { tag = tag };
    thing.SetActive(active);
    return thing;
}

T Box<T>(GameObject owner, Vector3 position, Vector3 size) where T : Collider, new()
{
    owner.transform.position = position;
    T box = owner.AddComponent<T>();
    if (box is BoxCollider boxCollider) boxCollider.size = size;
    return box;
}

// The ground, and the player standing on it.
Box<BoxCollider>(Thing("Ground", "Terrain"), new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40));
GameObject player = Thing("First Person Controller", "Player");
CharacterController controller = Box<CharacterController>(player, new Vector3(0, 1, 0), Vector3.zero);
player.AddComponent<CharacterMotor>();
player.AddComponent<AudioSource>().playOnAwake = false;
PlayerFootsteps footsteps = player.AddComponent<PlayerFootsteps>();
footsteps.walkingGrass1 = new AudioClip("grass step 1", 0.3f);
footsteps.walkingGrass2 = new AudioClip("grass step 2", 0.3f);

// The camera at eye height, looking down the hall: it carries the look-and-use ray.
GameObject mainCamera = Thing("Main Camera", "MainCamera");
mainCamera.transform.position = new Vector3(0, 1.6f, 0);
mainCamera.AddComponent<Camera>();
mainCamera.AddComponent<HeadBob>();
footsteps.mainCamera = mainCamera;

GameObject sounds = Thing("Sound Controller");
sounds.AddComponent<AudioSource>().playOnAwake = false;
SoundController soundController = sounds.AddComponent<SoundController>();
soundController.doorOpenSounds = new[] { new AudioClip("door creak open", 1.5f) };
soundController.doorCloseSounds = new[] { new AudioClip("door slam", 1) };

PersistentRaycast_Interaction look = mainCamera.AddComponent<PersistentRaycast_Interaction>();
look.soundController = soundController;
look.crosshairNorm = Thing("Crosshair");
look.crosshairHigh = Thing("Crosshair Highlight", active: false);
look.keycardscannerGUI = look.keycardGUI = look.needpowerGUI = look.schoolAlarmGUI = Thing("Prompt", active: false);
look.fuelQuestionMarkGUI = look.crowbarGUI = look.pickupcrowbarGUI = look.schoolAlarmGUI;

// A classroom door ahead, turned 180 degrees in the scene, swinging 90 degrees open.
GameObject door = Thing("Classroom Door", "Door");
Box<BoxCollider>(door, new Vector3(0, 1, 3), new Vector3(1.2f, 2, 0.2f));
door.transform.eulerAngles = new Vector3(0, 180, 0);
door.AddComponent<DoorOpen>();

// A mine off to the right, and its trigger.
GameObject mine = Thing("Mine");
mine.AddComponent<MeshRenderer>();
GameObject mineTrigger = Thing("Mine Trigger");
Box<BoxCollider>(mineTrigger, new Vector3(3, 0.5f, 0), new Vector3(1, 1, 1)).isTrigger = true;
mineTrigger.AddComponent<AudioSource>().playOnAwake = false;
mineTrigger.AddComponent<ParticleSystem>();
MineExplode explode = mineTrigger.AddComponent<MineExplode>();
explode.Hurt = new AudioClip("hurt", 1);
explode.Explosion = new AudioClip("explosion", 2);

// The torch and its battery HUD, and the pause menu.
GameObject torch = Thing("Torch");
Light torchLight = torch.AddComponent<Light>();
torch.AddComponent<Battery_Images>().Flashlight = torchLight;
torch.GetComponent<Battery_Images>().myTimer = 101;
torch.AddComponent<Battery_Detector>().stateImages = new[] { "full", "high", "half", "low", "empty" }
    .Select(level => new Texture2D("battery " + level)).ToArray();
Thing("Pause Menu").AddComponent<SimplePause>().pauseScreen = new Texture2D("pause screen");

Debug.Log("-- the scene starts; the player looks at the door and presses E");
PlayerLoop.Step();
Input.PressKey(KeyCode.E);
PlayerLoop.Run(1);
Debug.Log("door turned to " + door.transform.eulerAngles + ", torch at " + torchLight.intensity + ", HUD: " + GUI.Drawn[0]);

Debug.Log("-- the player walks right, onto the mine");
for (int frame = 0; frame < 75; frame++)
{
    controller.Move(new Vector3(0.04f, 0, 0));
    mainCamera.transform.position = player.transform.position + new Vector3(0, 0.6f, 0);
    PlayerLoop.Step();
}
Debug.Log("mine shown: " + mine.GetComponent<MeshRenderer>().enabled);

Debug.Log("-- T puts a fresh battery in; Escape pauses, and the player quits");
Input.PressKey(KeyCode.T);
Input.PressKey(KeyCode.Escape);
PlayerLoop.Step();
Debug.Log("time scale " + Time.timeScale + ", on screen: " + string.Join("; ", GUI.Drawn));
GUI.Click("Exit Game");
PlayerLoop.Step();
