using UnityEngine;
using Xunit;

public class AttackTests : SceneTest
{
    [Fact]
    public void SpaceFiresTheShotAtTheCountdownRateAndTheShotDamagesAMeteor()
    {
        GameObject shot = Prefab("Shot", "Shoot", out Transform shotPivot);
        Add<Shoot01>(shot, "shootDamage", 1, "tempoDeVida", 5f, "curTempoDeVida", 1f, "speed", 500,
            "feedbackShoot", Prefab("ShotFeedback").transform, "pivotFeedbackShoot", shotPivot);
        Play play = BuildPlay(ship: ShipPrefab(shot.transform));
        GameObject meteor = Obj("Meteor", "Enemy", x: 0, y: 2);
        meteor.AddComponent<Rigidbody2D>();
        meteor.AddComponent<CircleCollider2D>();
        Add<Meteoro>(meteor, "health", 2, "score", 10, "explosion", Prefab("Explosion").transform,
            "pivotExplosion", Obj("pivot", parent: meteor.transform).transform, "rotationMeteor", meteor.transform, "lifeTime", 100f, "speedLifeTime", 1f);

        EngineHost.Press(KeyCode.Space);
        Frames(50);

        // Fired at frames 1, 14, 27 and 40; the first two hit the meteor (health 2) and are gone.
        Assert.True(meteor == null);
        Assert.Equal(2, Count("Shoot", "Shot(Clone)"));
        Assert.Equal("10", play.Game.scoreText.text);
    }
}
