using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, set up as a scene would be and stepped through the stand-in's frames.
/// </summary>
public class JobTests
{
    static readonly Material Black = new Material { color = new Color(0, 0, 0) };
    static readonly Material Blue = new Material { color = new Color(0, 0, 1) };

    public JobTests()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        BarPoint.score = 0;
        Perfct.perefectcounter = 0;
        Genral.IMMUNE = Genral.boolgamover = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.Step(0.02f);
    }

    static StringWriter Log()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    static GameObject Make(string name, string tag = "Untagged", float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(0, 0, z);
        return g;
    }

    static GameObject[] Several(int count, bool active = true) =>
        Enumerable.Range(0, count).Select(i => { var g = Make("item" + i); g.SetActive(active); return g; }).ToArray();

    static BallController Ball(float range = 100)
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        GameObject parent = Make("BallParent");
        GameObject ball = Make("Ball", "Player");
        ball.transform.parent = parent.transform;
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        ball.AddComponent<BallInputHandler>();
        var controller = ball.AddComponent<BallController>();
        controller.ballStartSpeed = 10;
        controller.smoothnessX = 2;
        controller.ballHorzRange = range;
        controller.BallParent = parent;
        GameObject mesh = Make("Mesh");
        mesh.transform.parent = ball.transform;
        mesh.AddComponent<BallMeshRolling>();
        return controller;
    }

    static BallParticlesHandler Particles()
    {
        var p = Make("particles", "particles").AddComponent<BallParticlesHandler>();
        p.BlackPArticle = Make("black");
        p.PinkParticle = Make("pink");
        p.gemParticle = Make("gem");
        p.plusimg = Make("plus");
        p.minusimg = Make("minus");
        p.PerefectImg = Make("perfect");
        return p;
    }

    static BarPoint Ring(Color color)
    {
        GameObject ring = Make("ring");
        ring.AddComponent<MeshRenderer>().material = new Material { color = color };
        ring.AddComponent<MeshCollider>();
        var bar = ring.AddComponent<BarPoint>();
        bar.Materialblack = Black;
        bar.MatrialBlue = Blue;
        return bar;
    }

    static void Hit(Component target, GameObject ball) =>
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(ball));

    [Fact]
    public void BallRunsTiltsDownInTheAirRollsAndTurnsWithTheDrag()
    {
        BallController ball = Ball();
        Transform mesh = ball.transform.GetChild(0);
        Frames(1);
        Vector3 velocity = ball.GetComponent<Rigidbody>().velocity;
        Assert.Equal(0, velocity.x);
        Assert.Equal(-0.995, velocity.y, 3);
        Assert.Equal(9.950, velocity.z, 3);
        Frames(2);
        Assert.Equal(Math.Sin(9 * Math.PI / 180), mesh.rotation.x, 3);

        PlayerPrefs.SetInt("sensitive", 10);
        Input.Press(new Vector3(540, 0, 0));
        Frames(1);
        Input.mousePosition = new Vector3(810, 0, 0);
        Frames(1);
        Assert.Equal(2.5, ball.GetComponent<BallInputHandler>().horizontalInput, 3);
        Frames(1);
        Assert.Equal(Math.Sin(2.5 * Math.PI / 180), ball.BallParent.transform.rotation.z, 4);
        Assert.Equal(0, ball.GetComponent<BallInputHandler>().horizontalInput);
    }

    [Fact]
    public void BallIsClampedAtTheEdgeAndDragNeedsASensitivity()
    {
        BallController ball = Ball(range: 2);
        var body = ball.GetComponent<Rigidbody>();
        body.position = new Vector3(5, 0, 0);
        body.velocity = new Vector3(3, 0, 0);
        Input.Press(new Vector3(0, 0, 0));
        Frames(1);
        Input.mousePosition = new Vector3(540, 0, 0);
        Frames(1);
        Assert.Equal(2, body.position.x, 3);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(0, ball.GetComponent<BallInputHandler>().horizontalInput);
    }

    static GameObject Platform(string name)
    {
        GameObject platform = Make(name);
        foreach (string trigger in new[] { "TrackSpawner", "TrackDestroyer" })
        {
            GameObject child = Make(trigger, trigger, 300);
            child.AddComponent<Collider>();
            child.transform.parent = platform.transform;
        }
        platform.SetActive(false);
        return platform;
    }

    [Fact]
    public void TrackPlacesAnotherPlatformNeverTheLastOneAndDestroysThePassedOne()
    {
        GameObject ball = Ball().gameObject;
        var controller = Make("GameController").AddComponent<GameController>();
        controller.plateformPrefs = new[] { Platform("A"), Platform("B") };
        Frames(1);
        GameObject piece = controller.plateformPrefs[0];
        string last = null;
        for (int i = 1; i <= 6; i++)
        {
            ball.SendMessage("OnTriggerEnter", piece.transform.GetChild(0).GetComponent<Collider>());
            piece = GameObject.FindGameObjectsWithTag("TrackSpawner").Last().transform.parent.gameObject;
            Assert.True(piece.activeSelf);
            Assert.Equal(398.1 * i, piece.transform.position.z, 1);
            Assert.NotEqual(last, piece.name);
            last = piece.name;
        }
        ball.SendMessage("OnTriggerEnter", piece.transform.GetChild(1).GetComponent<Collider>());
        Frames(1);
        Assert.False(piece);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("TrackSpawner").Length);
    }

    [Fact]
    public void CameraFollowsThePlayerWithinItsLimitsAndStaysWithoutOne()
    {
        GameObject player = Make("Ball", "Player");
        player.transform.position = new Vector3(2, 10, 20);
        GameObject camera = Make("Main Camera", "MainCamera", -10);
        camera.transform.position = new Vector3(0, 5, -10);
        var follow = camera.AddComponent<CameraFollow>();
        follow.player = player.transform;
        follow.offSet = new Vector3(0, 0, -10);
        Frames(1);
        Assert.Equal("(0.25, 5.20, -6.00)", camera.transform.position.ToString());

        UnityEngine.Object.Destroy(player);
        Frames(1);
        follow.FollowPlayer(player.transform);
        Frames(1);
        Assert.Equal("(0.00, 5.00, -10.00)", camera.transform.position.ToString());
    }

    [Fact]
    public void RingsScoreBlueAndCostBlack()
    {
        BallParticlesHandler particles = Particles();
        GameObject ball = Make("Ball", "Player");
        BarPoint blue = Ring(Blue.color), black = Ring(Black.color);
        Perfct.perefectcounter = 2;
        Frames(1);
        StringWriter log = Log();

        Hit(blue, ball);
        Assert.Equal(10, BarPoint.score);
        Assert.Contains("Vibrate 20 ms", log.ToString());
        Assert.True(particles.PinkParticle.activeSelf && particles.plusimg.activeSelf);
        Assert.False(particles.minusimg.activeSelf || particles.BlackPArticle.activeSelf || particles.PerefectImg.activeSelf);

        Hit(black, ball);
        Assert.Equal(0, BarPoint.score);
        Assert.Equal(0, Perfct.perefectcounter);
        Assert.True(particles.BlackPArticle.activeSelf && particles.minusimg.activeSelf);
        Assert.False(particles.PinkParticle.activeSelf || particles.plusimg.activeSelf);
        Frames(1);
        Assert.False(blue);
        Assert.False(black);
    }

    [Fact]
    public void RingOfNeitherColourScoresNothingAndAStreakOfThreeSurvivesBlack()
    {
        Particles();
        GameObject ball = Make("Ball", "Player");
        BarPoint red = Ring(new Color(1, 0, 0)), black = Ring(Black.color);
        Perfct.perefectcounter = 3;
        Frames(1);
        Hit(red, ball);
        Frames(1);
        Assert.Equal(0, BarPoint.score);
        Assert.True(red);
        Hit(black, ball);
        Assert.Equal(3, Perfct.perefectcounter);
    }

    static Explotion Brick()
    {
        GameObject label = Make("label");
        label.AddComponent<TextMesh>();
        GameObject brick = Make("ring1", z: 50);
        brick.AddComponent<MeshRenderer>().material = Blue;
        var explotion = brick.AddComponent<Explotion>();
        explotion.Prefabstxt = new[] { label };
        Frames(1);
        return explotion;
    }

    [Fact]
    public void BrickDrainsTheScoreThenBursts()
    {
        BarPoint.score = 100;
        Explotion brick = Brick();
        Transform label = brick.transform.GetChild(0);
        Assert.Equal("(-0.18, -0.15, 50.00)", label.position.ToString());
        int number = int.Parse(label.GetComponent<TextMesh>().text);
        Assert.InRange(number, 1, 9);

        Hit(brick, Make("Ball", "Player"));
        Frames(number);
        Assert.Equal(100 - number, BarPoint.score);
        Frames(1);
        Assert.Equal("0", label.GetComponent<TextMesh>().text);
        Assert.False(brick.gameObject.activeSelf);
        var pieces = Physics.OverlapSphere(brick.transform.position, 1).Select(c => c.GetComponent<Rigidbody>()).Where(r => r != null).ToList();
        Assert.Equal(125, pieces.Count);
        Vector3 centre = brick.transform.position - new Vector3(0, brick.explosionUpward, 0);
        Assert.All(pieces, r => Assert.True(Vector3.Distance(r.position + r.velocity * 0.01f, centre) > Vector3.Distance(r.position, centre)));
        Frames(101);
        Assert.Empty(Physics.OverlapSphere(brick.transform.position, 1));
    }

    [Fact]
    public void BrickStopsBelowZeroAndAfterGameOver()
    {
        Explotion brick = Brick();
        TextMesh label = brick.transform.GetChild(0).GetComponent<TextMesh>();
        // A brick of 1 would burst at -1 and hide the floor.
        while (label.text == "1")
            label = (brick = Brick()).transform.GetChild(0).GetComponent<TextMesh>();
        string number = label.text;
        Genral.boolgamover = true;
        Hit(brick, Make("Ball", "Player"));
        Frames(3);
        Assert.Equal(0, BarPoint.score);
        Assert.Equal(number, label.text);

        Genral.boolgamover = false;
        Frames(10);
        Assert.Equal(-1, BarPoint.score);
    }

    [Fact]
    public void BoosterPlacesTheNextOneAndItsPickupMakesTheBallImmuneForTenSeconds()
    {
        BallParticlesHandler particles = Particles();
        GameObject ball = Make("Ball", "Player");
        var ballCollider = ball.AddComponent<Collider>();
        GameObject first = Make("Booster", "booster", 10);
        first.AddComponent<MeshRenderer>().enabled = false;
        var booster = first.AddComponent<Booster>();
        booster.positions = new[] { new Vector3(1, 2, 0) };
        booster.booster = first;
        booster.distance = 20;
        BarPoint black = Ring(Black.color), later = Ring(Black.color), spare = Ring(Black.color);
        Frames(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("booster"));

        ball.transform.position = new Vector3(0, 0, 11);
        Frames(1);
        GameObject next = GameObject.FindGameObjectsWithTag("booster").Last();
        Assert.Equal(1, next.transform.position.x);
        Assert.Equal(2, next.transform.position.y);
        Assert.InRange(next.transform.position.z, 210, 290);
        Assert.True(next.GetComponent<MeshRenderer>().enabled);
        Frames(101);
        Assert.False(first);
        Assert.True(next);

        StringWriter log = Log();
        next.SendMessage("OnTriggerEnter", ballCollider);
        Assert.Contains("Vibrate 15 ms", log.ToString());
        Assert.False(next.GetComponent<MeshRenderer>().enabled);
        Assert.True(particles.gemParticle.activeSelf);
        Hit(black, ball);
        Assert.Equal(0, BarPoint.score);
        Frames(101);
        Assert.False(next);

        Frames(420);
        Hit(later, ball);
        Assert.Equal(-10, BarPoint.score);

        GameObject again = Make("Booster", "booster", 500);
        again.AddComponent<MeshRenderer>();
        again.AddComponent<Booster>();
        Frames(1);
        again.SendMessage("OnTriggerEnter", ballCollider);
        Frames(490);
        Hit(spare, ball);
        Assert.Equal(-10, BarPoint.score);
    }

    [Fact]
    public void AnimatedRingStartsNearTheBallAndGoesAtCubeOff()
    {
        GameObject ball = Make("Ball", "Player");
        GameObject cubeOff = Make("cube", "cubeoff", -100);
        GameObject ring = Make("ring", z: 30);
        ring.AddComponent<Animator>().enabled = false;
        ring.AddComponent<AnimationRings>();
        Frames(1);
        Assert.False(ring.GetComponent<Animator>().enabled);
        ball.transform.position = new Vector3(0, 0, 4);
        Frames(1);
        Assert.True(ring.GetComponent<Animator>().enabled);
        cubeOff.transform.position = new Vector3(0, 0, 29.5f);
        Frames(1);
        Assert.False(ring.activeSelf);
    }

    [Fact]
    public void PipesNeverRepeatThePreviousOneAndCommentsShowAndHide()
    {
        var rings = Make("ChangeRings").AddComponent<ChangeRings>();
        rings.pipes = Several(2, active: false);
        rings.activePipe = Make("pipe", z: 100);
        rings.commentsArr = Several(3, active: false);
        foreach (int pipe in new[] { 1, 0 })
        {
            ChangeRings.changePipe = true;
            for (int i = 0; i < 200 && ChangeRings.changePipe; i++)
                Frames(1);
            Assert.True(rings.pipes[pipe].activeSelf);
            Assert.Equal(pipe == 1 ? 550 : 1000, rings.pipes[pipe].transform.position.z);
        }

        ChangeRings.enableComment = true;
        Frames(1);
        Assert.Single(rings.commentsArr, c => c.activeSelf);
        ChangeRings.hideComment = true;
        Frames(1);
        Assert.DoesNotContain(rings.commentsArr, c => c.activeSelf);
    }

    [Fact]
    public void RingResetReactivatesTheRingsThatWereActiveAtAwake()
    {
        GameObject[] rings = Several(3);
        foreach (GameObject ring in rings)
            ring.tag = "rings";
        rings[2].SetActive(false);
        Make("reset").AddComponent<EnableRingsScript>();
        Frames(1);
        rings[0].SetActive(false);
        rings[1].SetActive(false);
        EnableRingsScript.activeAll = true;
        Frames(1);
        Assert.True(rings[0].activeSelf && rings[1].activeSelf);
        Assert.False(rings[2].activeSelf);
    }

    [Fact]
    public void FirstRingsKeepExactlyOneOfEachGroup()
    {
        var first = Make("first").AddComponent<FisrtTwoRings>();
        first.firstRings = Several(3);
        first.secondRing = Several(2);
        Frames(1);
        Assert.Single(first.firstRings, r => r.activeSelf);
        Assert.Single(first.secondRing, r => r.activeSelf);
    }

    [Fact]
    public void GameStartAsksForStorageOnlyOnAndroidWithoutWriteAccess()
    {
        StringWriter log = Log();
        Make("GameController").AddComponent<GameController>();
        Frames(1);
        Assert.Empty(log.ToString());

        Application.platform = RuntimePlatform.Android;
        for (int start = 0; start < 2; start++)
        {
            Host.Clear();
            Make("GameController").AddComponent<GameController>();
            Frames(1);
        }
        string[] storage = { "android.permission.WRITE_EXTERNAL_STORAGE", "android.permission.READ_EXTERNAL_STORAGE" };
        Assert.Equal(new[] { "Permission dialog: " + string.Join(", ", storage), "permissions granted", "permissions granted" },
            log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }
}
