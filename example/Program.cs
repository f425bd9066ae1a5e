// The start: one short run that plays Unity's part for the game's scripts, through the engine
// stand-in in stubs/. It builds a level as a scene would, steps frames while a finger drags, hands
// each contact over when the ball reaches the object, as Unity's physics would report it, and
// prints what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

const float Step = 0.02f;
Application.platform = RuntimePlatform.Android;
PlayerPrefs.SetInt("sensitive", 10);

GameObject camera = Make("Main Camera", "MainCamera", new Vector3(0, 3, -6));
camera.AddComponent<Camera>();
GameObject ballParent = Make("BallParent", position: new Vector3(0, 3, 0));
GameObject ball = Make("Ball", "Player", parent: ballParent);
Rigidbody body = ball.AddComponent<Rigidbody>();
Collider ballCollider = ball.AddComponent<Collider>();
ball.AddComponent<BallInputHandler>();
var controller = ball.AddComponent<BallController>();
controller.ballStartSpeed = 40;
controller.smoothnessX = 4;
controller.ballHorzRange = 2;
controller.BallParent = ballParent;
// The inspector's tick: the ball rolls on the track.
typeof(BallController).GetField("isGrounded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(controller, true);
Transform mesh = Make("Mesh", parent: ball).AddComponent<BallMeshRolling>().transform;
Make("CubeOff", "cubeoff", parent: ball);
var follow = camera.AddComponent<CameraFollow>();
follow.player = ball.transform;
follow.offSet = new Vector3(0, 3, -6);

Platform("Track 0", true);
var game = Make("GameController").AddComponent<GameController>();
game.plateformPrefs = new[] { Platform("Track A", false), Platform("Track B", false) };

var particles = Make("Particles", "particles").AddComponent<BallParticlesHandler>();
GameObject[] feedback = Several("Feedback", 7, false);
particles.BlackPArticle = feedback[0];
particles.PinkParticle = feedback[1];
particles.perfectPart = feedback[2];
particles.gemParticle = feedback[3];
particles.plusimg = feedback[4];
particles.minusimg = feedback[5];
particles.PerefectImg = feedback[6];

var contacts = new List<GameObject>();
var black = new Material { color = new Color(0, 0, 0) };
var blue = new Material { color = new Color(0, 0, 1) };
Ring(blue, 80);
Ring(black, 140);
Ring(black, 200);
Ring(black, 565);

GameObject label = Make("Label");
label.AddComponent<TextMesh>();
GameObject brick = Make("ring1", position: new Vector3(0, 0, 100));
brick.AddComponent<MeshRenderer>().material = blue;
brick.AddComponent<Collider>();
brick.AddComponent<Explotion>().Prefabstxt = new[] { label };
contacts.Add(brick);

GameObject booster = Make("Booster", "booster", new Vector3(0, 0, 160));
booster.AddComponent<MeshRenderer>();
booster.AddComponent<Collider>();
var boost = booster.AddComponent<Booster>();
boost.positions = new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0) };
boost.booster = booster;
boost.distance = 20;

GameObject animated = Make("Animated ring", "rings", new Vector3(0, 0, 30));
animated.AddComponent<Animator>().enabled = false;
animated.AddComponent<AnimationRings>();
Make("Rings reset").AddComponent<EnableRingsScript>();
var change = Make("Pipes").AddComponent<ChangeRings>();
change.pipes = Several("Pipe", 3, false);
change.pipes[0].SetActive(true);
change.activePipe = change.pipes[0];
change.commentsArr = Several("Comment", 3, false);
var first = Make("First rings").AddComponent<FisrtTwoRings>();
first.firstRings = Several("First ring", 3, true);
first.secondRing = Several("Second ring", 3, true);

var watches = new (string what, Func<string> value)[]
{
    ("score", () => BarPoint.score.ToString()),
    ("immune", () => Genral.IMMUNE.ToString()),
    ("platforms at z", () => string.Join(", ", Tagged("TrackSpawner").Select(s => s.transform.parent.position.z.ToString("F1")))),
    ("boosters at", () => string.Join(", ", Tagged("booster").Select(b => b.transform.position))),
    ("brick shows", () => brick.transform.GetChild(0).GetComponent<TextMesh>().text),
    ("brick pieces", () => Pieces(50)),
    ("brick pieces still within 1", () => Pieces(1)),
    ("ring animator on", () => animated.GetComponent<Animator>().enabled.ToString()),
    ("animated ring active", () => animated.activeSelf.ToString()),
    ("pipes", () => string.Join(", ", change.pipes.Where(p => p.activeSelf).Select(p => p.name + " at z " + p.transform.position.z))),
    ("comment shown", () => Active(change.commentsArr)),
    ("first rings kept", () => Active(first.firstRings) + " and " + Active(first.secondRing)),
};
var shown = new string[watches.Length];

for (int frame = 1; frame <= 720; frame++)
{
    // A finger drags right across the screen, then lifts; the rest of the game raises its requests.
    if (frame == 50)
        Input.Press(new Vector3(540, 960, 0));
    else if (frame > 50 && frame <= 75)
        Input.mousePosition = Input.mousePosition + new Vector3(54, 0, 0);
    else if (frame == 76)
        Input.Release();
    ChangeRings.changePipe |= frame == 300;
    ChangeRings.enableComment |= frame == 350;
    ChangeRings.hideComment |= frame == 400;
    EnableRingsScript.activeAll |= frame == 450;

    float from = body.position.z;
    Quaternion before = mesh.rotation;
    Host.Step(Step);
    float to = body.position.z;
    foreach (GameObject g in contacts.Concat(Tagged("TrackSpawner")).Concat(Tagged("TrackDestroyer")).Concat(Tagged("booster")).ToList())
        if (g && g.activeInHierarchy && g.transform.position.z > from && g.transform.position.z <= to)
        {
            if (g.GetComponent<Booster>() != null)
                g.SendMessage("OnTriggerEnter", ballCollider);
            else if (g.tag.StartsWith("Track"))
                ball.SendMessage("OnTriggerEnter", g.GetComponent<Collider>());
            else
                g.SendMessage("OnCollisionEnter", new Collision(ball));
        }

    for (int i = 0; i < watches.Length; i++)
    {
        string value = watches[i].value();
        if (value != shown[i])
            Console.WriteLine($"{frame * Step:F2}s z {to:F1}: {watches[i].what} {value}");
        shown[i] = value;
    }
    if (frame % 50 == 0)
    {
        Quaternion turn = ballParent.transform.rotation;
        Quaternion spin = mesh.rotation * new Quaternion(-before.x, -before.y, -before.z, before.w);
        Console.WriteLine($"{frame * Step:F2}s ball at {body.position}, velocity {body.velocity}, parent turned {Degrees(turn.z, turn.w):F1} deg, " +
            $"mesh spun {Degrees(spin.x, spin.w):F1} deg this frame, camera at {camera.transform.position}");
    }
}

GameObject Make(string name, string tag = "Untagged", Vector3 position = default, GameObject parent = null)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.parent = parent?.transform;
    g.transform.position = position;
    return g;
}

GameObject[] Several(string name, int count, bool active) =>
    Enumerable.Range(0, count).Select(i => { GameObject g = Make(name + " " + i); g.SetActive(active); return g; }).ToArray();

double Degrees(float axis, float w) => 2 * Math.Atan2(axis, w) * 180 / Math.PI;

GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

string Pieces(float radius) =>
    Physics.OverlapSphere(brick.transform.position, radius).Count(c => c.gameObject.name == "Sphere" && c.GetComponent<Rigidbody>() != null).ToString();

string Active(GameObject[] group) => string.Join(", ", group.Where(g => g.activeSelf).Select(g => g.name));

GameObject Platform(string name, bool active)
{
    GameObject piece = Make(name);
    Make("TrackSpawner", "TrackSpawner", new Vector3(0, 0, 100), piece).AddComponent<Collider>();
    Make("TrackDestroyer", "TrackDestroyer", new Vector3(0, 0, 398), piece).AddComponent<Collider>();
    piece.SetActive(active);
    return piece;
}

void Ring(Material material, float z)
{
    GameObject ring = Make("Ring", position: new Vector3(0, 0, z));
    ring.AddComponent<MeshRenderer>().material = material;
    ring.AddComponent<MeshCollider>();
    var bar = ring.AddComponent<BarPoint>();
    bar.Materialblack = black;
    bar.MatrialBlue = blue;
    contacts.Add(ring);
}
