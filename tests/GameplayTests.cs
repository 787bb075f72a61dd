/*
 * Drives the level scripts with Engine.Step and the Run helper, delivering triggers and collisions
 * by SendMessage as Program does. It covers the splash timer, the three ways a level ends, the
 * ball's push and points, traffic pausing, the enemy's chase and fight, the enemy sounds and the
 * flare rotation. Delayed effects are checked just before and just after their time, so each test
 * pins when a scheduled Invoke fires.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests : SceneTest
{
    [Fact]
    public void SplashLoadsTheNextSceneAfterItsWait()
    {
        var splash = Add<SplashSceneSwtich>();
        splash.wait = 1f;
        splash.NextSceneIndex = 2;
        splash.gameObject.SetActive(true);
        // With wait 1 the scene is still 0 at 0.9 s and is 2 by 1.2 s, so the load falls between
        // those times.
        Run(0.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.3f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BoundaryEndsTheGameWhenThePlayerEntersOnly()
    {
        var handler = Handler();
        var boundary = Add<BoundaryOverGame>();
        // Another collider leaves the game running; only the player's collider ends it.
        boundary.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Car", "CarTrigger"));
        Assert.False(handler.gameOverPanel.activeSelf);
        boundary.gameObject.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Assert.True(handler.gameOverPanel.activeSelf);
    }

    [Fact]
    public void CarTriggerEndsTheGameThreeSecondsLater()
    {
        var handler = Handler();
        var trigger = Add<GameOverTrigger>();
        trigger.gameObject.SetActive(true);
        // The player entering starts nothing, even 4 s later; the second collider ends the game,
        // not by 2.9 s but by 3.1 s.
        trigger.gameObject.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Run(4f);
        Assert.False(handler.gameOverPanel.activeSelf);
        trigger.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Car", "CarTrigger"));
        Run(2.9f);
        Assert.False(handler.gameOverPanel.activeSelf);
        Run(0.2f);
        Assert.True(handler.gameOverPanel.activeSelf);
    }

    [Fact]
    public void FinishCompletesTheLevelWithTheBallPoints()
    {
        Advertisement.Initialize("game");
        PlayerPrefs.SetInt("TotalCoin", 5);
        var handler = Handler();
        var player = Player();
        var ball = Ball();
        var finish = Add<FinishPoint>();
        finish.gameObject.SetActive(true);
        // One step comes first, so Start has run before the ball is hit.
        Engine.Step(0.1f);
        ball.SendMessage("OnCollisionEnter", new Collision(player));
        finish.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(1f);
        // A second entry at 1 s: the panel shows between 2.9 and 3.1 s after the first entry, so
        // the delay is not restarted, and TotalCoin ends at 15 (5 set + 10 ball points) rather
        // than 25, so the level completes once.
        finish.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(1.9f);
        Assert.False(handler.levelCompletePanel.activeSelf);
        Run(0.2f);
        Assert.True(handler.levelCompletePanel.activeSelf);
        Assert.True(player.GetComponent<Rigidbody>().isKinematic);
        Run(1f);
        Assert.Equal(15, PlayerPrefs.GetInt("TotalCoin"));
        // Unity Ads was initialized at the start, so the one ad expected is a Unity video.
        Assert.Equal(new[] { "video" }, Advertisement.shown);
    }

    [Fact]
    public void BallIsPushedAndGivesItsPointsOnce()
    {
        var player = Player();
        var ball = Ball();
        Engine.Step(0.1f);
        ball.SendMessage("OnCollisionEnter", new Collision(player));
        // One hit gives upward velocity 9, one hit sound and 10 points and shows the popup;
        // repeated hits add nothing, even after the popup hides within 0.8 s.
        Assert.Equal(9f, ball.GetComponent<Rigidbody>().velocity.y);
        Assert.Single(ball.GetComponent<BallHit>().HitSound.GetComponent<AudioSource>().played);
        Assert.Equal(10, BallPoints.points);
        var popup = ball.GetComponent<BallPoints>().point;
        Assert.True(popup.activeSelf);
        ball.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Equal(10, BallPoints.points);
        Run(0.8f);
        Assert.False(popup.activeSelf);
        ball.SendMessage("OnCollisionEnter", new Collision(player));
        Assert.Equal(10, BallPoints.points);
    }

    [Fact]
    public void TrafficStopsForThePlayer()
    {
        var car = Add<SWS.splineMove>("Car");
        var traffic = Add<AiTraffics>();
        // Parenting is the only link given between the trigger and the car.
        traffic.transform.parent = car.transform;
        traffic.gameObject.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        Run(1f);
        Assert.False(car.moving);
        // An exit by another collider keeps the car paused; only the player's exit resumes it, and
        // ResumeCar resumes it even with the player inside.
        traffic.gameObject.SendMessage("OnTriggerExit", Add<Collider>("Enemy"));
        Assert.False(car.moving);
        traffic.gameObject.SendMessage("OnTriggerExit", Player().GetComponent<Collider>());
        Assert.True(car.moving);
        traffic.gameObject.SendMessage("OnTriggerEnter", Player().GetComponent<Collider>());
        traffic.ResumeCar();
        Assert.True(car.moving);
    }

    [Fact]
    public void EnemyRunsToThePlayerAndFights()
    {
        var player = Player();
        player.transform.position = new Vector3(10, 0, 0);
        var enemy = Add<EnemyAI>();
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<NavMeshAgent>();
        enemy.gameObject.SetActive(true);
        Engine.Step(0.1f);
        Assert.Equal(10f, enemy.GetComponent<NavMeshAgent>().destination.x);
        // 90 matches the stub LookAt's yaw atan2(dx, dz): from the origin to (10, 0, 0), atan2(10,
        // 0) is 90 degrees.
        Assert.Equal(90f, enemy.transform.eulerAngles.y);
        Assert.True(enemy.EnemyAnim.GetBool("IsRun"));
        player.transform.position = new Vector3(0.5f, 0, 0);
        // At 0.5 units the enemy fights instead of running; at 60 units it does neither.
        Engine.Step(0.1f);
        Assert.True(enemy.EnemyAnim.GetBool("Fight"));
        Assert.False(enemy.EnemyAnim.GetBool("IsRun"));
        player.transform.position = new Vector3(60, 0, 0);
        Engine.Step(0.1f);
        Assert.False(enemy.EnemyAnim.GetBool("Fight"));
        Assert.False(enemy.EnemyAnim.GetBool("IsRun"));
        enemy.EnemyRun();
        Assert.Equal(EnemyAI.AIState.Run, enemy.ai);
        enemy.EnemyAttack();
        Assert.Equal(EnemyAI.AIState.attack, enemy.ai);
        enemy.Enemyidle();
        Assert.Equal(EnemyAI.AIState.idle, enemy.ai);
    }

    [Fact]
    public void EnemyEffectsPlayTheirClips()
    {
        var effects = Add<EnemyEffectsAi>();
        effects.enemyAudio = effects.gameObject.AddComponent<AudioSource>();
        effects.hitsound = new AudioClip();
        effects.scream = new AudioClip();
        effects.slash = new AudioClip();
        effects.death = new AudioClip();
        // The two calls record hitsound, scream, slash and death in this order; Play and
        // PlayOneShot both add to played.
        effects.OnRecieveHit();
        effects.OnDieEnemy();
        Assert.Equal(new[] { effects.hitsound, effects.scream, effects.slash, effects.death }, effects.enemyAudio.played);
    }

    [Fact]
    public void FlareHolderTurnsWithTime()
    {
        var flare = Add<RotateFlareHolder>();
        flare.gameObject.SetActive(true);
        // After 0.5 s the angles are -30, -15 and -6, which matches -60, -30 and -12 degrees per
        // second, since the stub's Rotate just sums angles.
        Run(0.5f);
        Assert.Equal(-30f, flare.transform.eulerAngles.y, 3);
        Assert.Equal(-15f, flare.transform.eulerAngles.x, 3);
        Assert.Equal(-6f, flare.transform.eulerAngles.z, 3);
    }

    GameObject Ball()
    {
        var ball = Add<BallHit>("Ball");
        ball.HitSound = Add<AudioSource>("HitSound").gameObject;
        ball.gameObject.AddComponent<Rigidbody>();
        ball.gameObject.AddComponent<BallPoints>().point = Add<Transform>("PointPopup").gameObject;
        ball.gameObject.SetActive(true);
        return ball.gameObject;
    }
}
