/*
 * Checks how a level ends: lost levels with the fail screen and its every-third interstitial, the
 * loading screen's pending ad, the promotion banner, and scoring that wins a level and unlocks the
 * next. The constructor resets the engine and adds a fresh tik for level 1, whose Awake makes it
 * tik.Instance. AdMediator.shown is static and never reset, so each test reads it into adsBefore
 * first and checks only the difference. Make gives each scripted object an AudioSource for the
 * scripts that play sound.
 */
using UnityEngine;
using Xunit;

// Failing and winning a level, the loading screen and the banner.
public class LevelEndTests
{
    readonly tik game;
    readonly int adsBefore = AdMediator.shown;

    public LevelEndTests()
    {
        Engine.Reset();
        game = new GameObject("tik").AddComponent<tik>();
        game.curLevel = "1";
    }

    static T Make<T>(string name, bool prefab = false) where T : Component
    {
        var made = new GameObject(name, prefab);
        made.AddComponent<AudioSource>();
        return made.AddComponent<T>();
    }

    [Fact]
    public void EveryThirdLossShowsAnInterstitialAndEachPausesWithTheFailMenuAndSound()
    {
        // A prefab: each loss instantiates it, and the next frame runs the clone's Start.
        var fail = Make<GameEnd>("levelFail", true);
        fail.allobj = new GameObject("fail menu") { active = false };
        fail.sodn = new AudioClip();
        for (int loss = 1; loss <= 3; loss++)
        {
            var screen = (GameEnd)Object.Instantiate(fail);
            Engine.Frame();
            // Integer division: losses 1 and 2 expect no new ad and loss 3 expects one, which fits
            // shouldDisplayFailAd with failAdEvery 3.
            Assert.Equal(loss / 3, AdMediator.shown - adsBefore);
            Assert.Equal(loss == 3, game.interstitialPending);
            Assert.True(fail.allobj.active);
            // With timeScale 0 every later frame's deltaTime is 0, so game time stops while frames
            // still run.
            Assert.Equal(0, Time.timeScale);
            Assert.Same(fail.sodn, screen.audio.lastPlayed);
        }
    }

    [Fact]
    public void LoadingShowsAPendingInterstitialExceptInTheLoadingScene()
    {
        foreach (var scene in new[] { "Menu", "Loading" })
        {
            Application.loadedLevelName = scene;
            game.interstitialPending = true;
            Make<Loading>("loader");
            Engine.Frame();
            Assert.False(game.interstitialPending);
        }
        // Only the Menu pass shows an ad; in the Loading scene the pending flag is cleared without
        // one.
        Assert.Equal(1, AdMediator.shown - adsBefore);
    }

    [Fact]
    public void BannerShowsItsPictureAndOpensItsLinkOnClick()
    {
        var picture = new Texture();
        // Two pictures but one link, so screen 1 has a picture while GetAdURL gives it an empty
        // string, and clicking it opens nothing.
        game.bannerTextures = new[] { picture, picture };
        game.adURLs = new[] { "https://play.google.com/store/apps/details?id=com.example.promo" };
        var banner = Make<GUITexture>("banner");
        var init = banner.gameObject.AddComponent<bannerInit>();
        init.textureIs2d = true;
        Engine.Frame();
        Assert.Same(picture, banner.texture);

        Application.openedURL = null;
        init.OnMouseUpAsButton();
        Assert.Equal(game.adURLs[0], Application.openedURL);
        Assert.Contains("Analytics event: IAS Click / Screen: 0, URL: com.example.promo", Debug.logs);

        Application.openedURL = null;
        init.screenID = 1;
        init.OnMouseUpAsButton();
        Assert.Null(Application.openedURL);
        Assert.Contains("Analytics event: IAS Click / Screen: 1, URL: ", Debug.logs);
    }

    [Fact]
    public void BannerWaitsForTikThenTintsOnHover()
    {
        // A disabled tik does not run Start, so iasReady stays false and neither banner takes its
        // picture or tints on hover.
        game.enabled = false;
        game.bannerTextures = new[] { new Texture() };
        var flat = Make<GUITexture>("flat").gameObject.AddComponent<bannerInit>();
        flat.textureIs2d = true;
        var solid = Make<Renderer>("solid").gameObject.AddComponent<bannerInit>();
        Engine.Frame();
        flat.OnMouseEnter();
        Assert.Null(flat.guiTexture.texture);
        Assert.Equal(Color.gray, flat.guiTexture.color);
        Assert.Null(solid.renderer.material.mainTexture);

        game.enabled = true;
        // This frame runs tik's Start, which sets iasReady, ahead of the banners made after it.
        Engine.Frame();
        Assert.NotNull(flat.guiTexture.texture);
        Assert.Equal("Self-Illumin/VertexLit", solid.renderer.material.shader.name);
        Assert.Same(game.bannerTextures[0], solid.renderer.material.mainTexture);
        flat.OnMouseEnter();
        solid.OnMouseEnter();
        // Hover tints a flat banner to (0.5, 0.5, 0.2) and a solid one green; leaving or clicking
        // restores gray and white.
        Assert.Equal(new Color(0.5f, 0.5f, 0.2f, 1), flat.guiTexture.color);
        Assert.Equal(Color.green, solid.renderer.material.GetColor("_Color"));
        flat.OnMouseExit();
        solid.OnMouseUpAsButton();
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), flat.guiTexture.color);
        Assert.Equal(Color.white, solid.renderer.material.GetColor("_Color"));
    }

    [Fact]
    public void SevenPointsWinTheLevelASecondLaterAndUnlockTheNext()
    {
        var pushk = new GameObject("pushk").AddComponent<AudioSource>();
        var keeper = Make<complete>("score keeper");
        keeper.audiose = new AudioClip();
        keeper.levelSuccess = new GameObject("levelSuccess", true).transform;
        // score is static, so it is zeroed here rather than carried over from another test.
        complete.score = 0;

        keeper.UpdateScore(6);
        Engine.Run(2);
        keeper.UpdateScore(1);
        // Run(0.9) is 45 frames, short of the one second the win waits after the seventh point;
        // 0.2 s more passes it.
        Engine.Run(0.9f);
        Assert.Null(GameObject.Find("levelSuccess(Clone)"));
        Assert.True(pushk.enabled);
        Assert.Equal(adsBefore, AdMediator.shown);

        Engine.Run(0.2f);
        Assert.False(pushk.enabled);
        Assert.Same(keeper.audiose, keeper.audio.lastPlayed);
        Assert.Contains("Analytics screen: Victory level 1", Debug.logs);
        Assert.Equal(adsBefore + 1, AdMediator.shown);
        Assert.True(game.interstitialPending);
        Assert.Equal(2, game.getUnlockedLevel());
        Assert.NotNull(GameObject.Find("levelSuccess(Clone)"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, complete.score);
    }

    [Fact]
    public void WinningAnOlderLevelUnlocksNothingAndNeedsNoPushk()
    {
        // Level 2 is already unlocked while level 1 is played, so this win must leave it at 2; no
        // pushk object is made.
        game.incUnlockedLevel();
        var keeper = Make<complete>("score keeper");
        keeper.levelSuccess = new GameObject("levelSuccess", true).transform;
        keeper.UpdateScore(7);
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find("levelSuccess(Clone)"));
        Assert.Equal(2, game.getUnlockedLevel());
    }

    [Fact]
    public void TutorialHintsAppearAtExactlyTwoPointsAndSixPointsWin()
    {
        new GameObject("pushk").AddComponent<AudioSource>();
        var keeper = Make<complete1>("score keeper");
        keeper.levelSuccess = new GameObject("levelSuccess", true).transform;
        keeper.learne = new GameObject("learne") { active = false };
        keeper.posle = new GameObject("posle") { active = false };
        complete1.score = 0;

        // Three points skip the exact value 2, so neither hint shows; the score is then reset and
        // 2 points come in one step.
        keeper.UpdateScore(3);
        Engine.Run(1.1f);
        Assert.False(keeper.learne.active || keeper.posle.active);
        complete1.score = 0;
        keeper.UpdateScore(2);
        Engine.Run(1.1f);
        Assert.True(keeper.learne.active && keeper.posle.active);

        // 2 + 4 = 6 points win this variant of the level.
        keeper.UpdateScore(4);
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find("levelSuccess(Clone)"));
        Assert.Equal(2, game.getUnlockedLevel());
    }
}
