/*
 * Drives stage01 through the Play helper's text commands (load, wait, touch, bump, key, click,
 * show) and asserts on static game state in GameManager1, PlayerControl and QcmInstantiation and
 * on scene objects. Most tests begin with Stage, which reloads the level and zeroes the counters,
 * so values left by an earlier test do not leak into the checks. Signal and Answer bring a run
 * into the countdown and green-zone states that later tests build on. Effect is read after each
 * reaction, and its clip name tells which sound the game chose.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// The first test sets score, point and collectedBottle to 9 before calling this and then
    /// expects all counters at 0, so this reset is what each test relies on.
    /// </summary>
    static void Stage() { Play.Fresh(); Play.Run("load stage01"); }

    /// <summary>
    /// Index 2 is the third AudioSource on MusicPlayer; PauseStopsTimeAndMusicThenResumes uses
    /// index 0 as the background track.
    /// </summary>
    static AudioSource Effect => Play.Find("MusicPlayer").GetComponents<AudioSource>()[2];

    /// <summary>
    /// The component is fetched by its string name and cast to Behaviour to read enabled; if no
    /// Halo is attached the cast yields null and reading enabled throws NullReferenceException.
    /// </summary>
    static bool Halo(GameObject g) => ((Behaviour)g.GetComponent("Halo")).enabled;

    static void Signal()
    {
        // A score of 20 starts the countdown; the polling loop then advances at most 5000 ticks of
        // 0.02 s (100 s of game time) and the assert fails if animationEnCours never turns true.
        GameManager1.score = 20;
        for (int i = 0; i < 5000 && !GameManager1.animationEnCours; i++) Play.Run("wait 0.02");
        Assert.True(GameManager1.animationEnCours);
    }

    // Waits for the question, then touches the answer's letters in order.
    static void Answer()
    {
        // The question appears only after about 3 s, so letters touched earlier would not count.
        // Each character of reponse is touched in turn, so repeated letters are touched again.
        Play.Run("wait 3.1");
        foreach (char letter in QcmInstantiation.reponse) Play.Run("touch " + letter);
    }

    [Fact]
    public void RunStartsWithAResetGameAndHalosOff()
    {
        // The chained assignment gives three counters a non-zero value, so the zero sum below
        // proves Stage reset them.
        GameManager1.score = GameManager1.point = GameManager1.collectedBottle = 9;
        Stage();
        Assert.True(InfiniteRunner.Game.GameManager.instance.started);
        Assert.False(Halo(Play.Find("Player")));
        Assert.False(Halo(Play.Find("front")));
        Assert.Equal(0, GameManager1.score + GameManager1.point + GameManager1.collectedBottle + GameManager1.collectedheadphones);
    }

    [Fact]
    public void CoinsAndBottlesScore()
    {
        Stage();
        // A coin adds 10 points and its clone is removed; a touched bottle then adds 15 score.
        Play.Run("touch coins");
        Assert.Equal(10, GameManager1.point);
        Assert.Null(Play.Find("coins(Clone)"));
        Play.Run("touch Bouteille");
        Assert.Equal(15, GameManager1.score);
        // show lists each text label as "name: text", one per line.
        Assert.Contains("textcoins: 10\ntextscore: 15", Play.Run("show"));
        Assert.NotEqual("waiter", Effect.clip.name);
        // A second bottle brings score to 30 and collectedBottle to 2, and only then is the
        // "waiter" clip on the effect channel.
        Play.Run("bump Bouteille");
        Assert.Equal(30, GameManager1.score);
        Assert.Equal(2, GameManager1.collectedBottle);
        Assert.Equal("waiter", Effect.clip.name);
        Assert.True(Effect.isPlaying);
    }

    [Fact]
    public void HeadphonesSwapTheBackgroundAndRaiseTheBloodBar()
    {
        Stage();
        // The bar is lowered first, because it already starts full: 1 - 0.1 = 0.9, and the
        // headphones' raise brings it back to 1.
        NotificationCenter.DefaultCenter.PostNotification(null, "DecreasePlayerBlood");
        Play.Run("bump goodies");
        Assert.Equal(15, GameManager1.score);
        Assert.Equal(1, GameManager1.collectedheadphones);
        MusicManager music = Play.Get<MusicManager>("MusicPlayer");
        // Playlist entry 1 becomes both the playing entry and the current AudioMixerSnapshot.
        Assert.Same(music.backgroundplayList[1], music.actualPlaying);
        Assert.Same(music.backgroundplayList[1], AudioMixerSnapshot.current);
        Assert.Equal(1f, Play.Get<Image>("BloodFiller").fillAmount, 3);
    }

    [Fact]
    public void HazardsCostFloorAndFreezeUntilAnArrowKey()
    {
        Stage();
        // Worked costs from a score of 10: prefet leaves 4, drunk leaves 6, mater leaves 4.
        GameManager1.score = 10;
        Play.Run("bump prefet");
        Assert.True(PlayerControl.zonemifi);
        Assert.True(Halo(Play.Find("Player")));
        Assert.Equal(4, GameManager1.score);
        GameManager1.score = 10;
        Play.Run("touch drunk");
        Assert.Equal(6, GameManager1.score);
        Assert.True(PlayerControl.freeze);
        // An arrow key clears freeze.
        Play.Run("key LeftArrow");
        Assert.False(PlayerControl.freeze);
        // From 6 the casier leaves 0, the floor the test name refers to.
        Play.Run("touch casier");
        Assert.Equal(0, GameManager1.score);
        Play.Run("key RightArrow");
        GameManager1.score = 10;
        Play.Run("touch mater");
        Assert.Equal(4, GameManager1.score);
        // Dorobucci freezes the player and plays "weeh"; chaise keeps the freeze, and score stays
        // at 4 through both.
        Play.Run("key RightArrow", "touch Dorobucci");
        Assert.True(PlayerControl.freeze);
        Assert.Equal("weeh", Effect.clip.name);
        Play.Run("key LeftArrow", "wait 2", "touch chaise");
        Assert.True(PlayerControl.freeze);
        Assert.True(Effect.isPlaying);
        Assert.Equal(4, GameManager1.score);
    }

    [Fact]
    public void WallEndsTheRunOnceAndTheMenuComesSevenSecondsLater()
    {
        Stage();
        Play.Run("wait 3.1");
        Assert.Contains("titrequestion:", Play.Run("show"));
        // The first wall touch sets gameover, turns the player to 180 degrees yaw and removes the
        // question title.
        string output = Play.Run("touch wall");
        Assert.True(PlayerControl.gameover);
        Assert.Equal(180, Play.Find("Player").transform.eulerAngles.y, 1);
        Assert.Equal("weeh", Effect.clip.name);
        Assert.DoesNotContain("titrequestion:", Play.Run("show"));
        // A second touch leaves the yaw at 180.
        Play.Run("touch wall");
        Assert.Equal(180, Play.Find("Player").transform.eulerAngles.y, 1);
        // The menu is absent at 6.8 s and present by 7.0 s after the first touch.
        Assert.DoesNotContain("GameOver1", Play.Run("wait 6.8"));
        Assert.Contains("GameOver1", Play.Run("wait 0.2"));
    }

    [Fact]
    public void NiaisAndBouncerEndTheRunOutsideTheGreenZoneOnly()
    {
        Stage();
        Play.Run("touch niais");
        Assert.True(PlayerControl.gameover);
        Stage();
        Play.Run("touch bouncer");
        Assert.True(PlayerControl.gameover);
        Stage();
        // A completed answer sets zoneverte, and in that zone niais and bouncer no longer end the
        // run.
        Answer();
        Assert.True(PlayerControl.zoneverte);
        Play.Run("touch niais", "touch bouncer");
        Assert.False(PlayerControl.gameover);
    }

    [Fact]
    public void SignalCountsDownFromSevenThenHides()
    {
        Stage();
        Signal();
        // A run left during the countdown doesn't keep the next run's text hidden.
        Play.Run("load stage01");
        Signal();
        // One tick into the countdown the text reads 6 and "recupere" plays; 6.2 s later the text
        // is gone and animationEnCours is false.
        Play.Run("wait 0.02");
        Assert.Equal("recupere", Effect.clip.name);
        Assert.Contains("textepourRecupererLapetite: RECUPERE LA PETITE : 6", Play.Run("show"));
        Play.Run("wait 6.2");
        Assert.DoesNotContain("RECUPERE", Play.Run("show"));
        Assert.False(GameManager1.animationEnCours);
    }

    [Fact]
    public void PetiteDuringTheSignalPausesAndRewards()
    {
        Stage();
        Signal();
        // Touching petite1 during the countdown sets pause, gives score 50 and point 100, and
        // fires the "collement" trigger.
        Play.Run("touch petite1");
        Assert.True(GameManager1.pause);
        Assert.Equal(50, GameManager1.score);
        Assert.Equal(100, GameManager1.point);
        Assert.Contains("textcoins: 100\ntextscore: 50", Play.Run("show"));
        Assert.Contains("collement", Play.Find("petite1(Clone)").GetComponent<Animator>().triggers);
        Play.Run("wait 2.9");
        Assert.True(GameManager1.pause);
        // After 3.1 s in total, touching petite1 again and pressing an arrow clears both pause and
        // freeze.
        Play.Run("wait 0.2", "touch petite1", "key LeftArrow");
        Assert.False(GameManager1.pause);
        Assert.False(PlayerControl.freeze);
    }

    [Fact]
    public void PetiteOutsideTheSignalCostsAndRestartsAfterItsClip()
    {
        Stage();
        GameManager1.score = 12;
        // Outside the countdown petite1 takes 12 down to 2 and plays "attends_mon_signal".
        Play.Run("touch petite1");
        Assert.Equal(2, GameManager1.score);
        Assert.True(GameManager1.pause2);
        Assert.Equal("attends_mon_signal", Effect.clip.name);
        // pause2 holds at 1.9 s and is cleared by 2.1 s.
        Play.Run("wait 1.9");
        Assert.True(GameManager1.pause2);
        Play.Run("wait 0.2");
        Assert.False(GameManager1.pause2);
    }

    [Fact]
    public void PetiteInTheMifiZoneDuringTheSignalCosts()
    {
        Stage();
        Play.Run("bump prefet");
        Signal();
        // Signal has reset score to 20 after the prefet's cost, so 20 - 10 = 10. The mifi zone is
        // cleared, "zone mifi" plays and no Animator trigger fires.
        Play.Run("touch petite1");
        Assert.Equal(10, GameManager1.score);
        Assert.False(PlayerControl.zonemifi);
        Assert.Equal("zone mifi", Effect.clip.name);
        Assert.Empty(Play.Find("petite1(Clone)").GetComponent<Animator>().triggers);
        // pause2 is clear again after 2.6 s, just past the 2.5 that PlaySound returns for "zone
        // mifi".
        Play.Run("wait 2.6");
        Assert.False(GameManager1.pause2);
    }

    [Fact]
    public void AnswerWithRepeatedLettersCompletesAndStartsTheGreenZone()
    {
        Stage();
        Play.Run("wait 3.1");
        string answer = QcmInstantiation.reponse;
        // The test needs an answer with a repeated letter, so it depends on the question stage01
        // picks.
        Assert.True(answer.Distinct().Count() < answer.Length);
        Play.Run("touch " + answer[0]);
        // The touched letter's clone is removed and the letter is appended to the title.
        Assert.Null(Play.Find(answer[0] + "(Clone)"));
        Assert.EndsWith(answer.Substring(0, 1), QcmInstantiation.titrequestion1.text);
        foreach (char letter in answer.Substring(1)) Play.Run("touch " + letter);
        Assert.EndsWith(answer, QcmInstantiation.titrequestion1.text);
        // A full answer gives 50 points and lights the front halo. After 20.1 s the green zone and
        // halo are off and a new question is active.
        Assert.Equal(50, GameManager1.point);
        Assert.True(PlayerControl.zoneverte);
        Assert.True(Halo(Play.Find("front")));
        Play.Run("wait 20.1");
        Assert.False(PlayerControl.zoneverte);
        Assert.False(Halo(Play.Find("front")));
        Assert.True(QcmInstantiation.activequestion);
    }

    [Fact]
    public void WrongLetterCostsFiveAndTakesBackTheLastLetter()
    {
        Stage();
        GameManager1.score = 12;
        Play.Run("wait 3.1");
        string title = QcmInstantiation.titrequestion1.text;
        // A right first letter followed by Z costs 5 (12 to 7), resets the index i to 0 and
        // restores the title. This assumes Z is not the answer's second letter.
        Play.Run("touch " + QcmInstantiation.reponse[0], "touch Z");
        Assert.Equal(7, GameManager1.score);
        Assert.Equal(0, QcmInstantiation.i);
        Assert.Equal(title, QcmInstantiation.titrequestion1.text);
    }

    [Fact]
    public void PauseStopsTimeAndMusicThenResumes()
    {
        Stage();
        AudioSource background = Play.Find("MusicPlayer").GetComponents<AudioSource>()[0];
        background.Play();
        // Each click calls Pausejeux on GameManager1, which toggles the pause.
        Play.Run("click GameManager1 Pausejeux");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("play", Play.Get<Image>("play").sprite.name);
        Assert.False(background.isPlaying);
        float now = Time.time;
        // With timeScale at 0, Time.time does not advance across a wait.
        Play.Run("wait 1");
        Assert.Equal(now, Time.time);
        Play.Run("click GameManager1 Pausejeux");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("pause", Play.Get<Image>("play").sprite.name);
        Assert.True(background.isPlaying);
    }

    [Fact]
    public void PlaySoundLoopsTheEffectOverPausedBackgroundsUntilReset()
    {
        Stage();
        MusicManager music = Play.Get<MusicManager>("MusicPlayer");
        // PlaySound returns 2.5 for "zone mifi", loops it on the effect channel and pauses both
        // background sources; ResetBackgroundSound stops the effect and resumes them.
        Assert.Equal(2.5f, music.PlaySound("zone mifi"), 3);
        Assert.True(Effect.loop && Effect.isPlaying);
        Assert.False(music.collerAudioSource.isPlaying || music.caSortAudioSource.isPlaying);
        music.ResetBackgroundSound();
        Assert.False(Effect.isPlaying);
        Assert.True(music.collerAudioSource.isPlaying && music.caSortAudioSource.isPlaying);
    }

    [Fact]
    public void BloodBarMovesByItsSteps()
    {
        Stage();
        Image fill = Play.Get<Image>("BloodFiller");
        // Worked steps: full bar stays 1, -0.1 gives 0.9, HVerwoed -0.05 gives 0.85, +0.1 gives
        // 0.95, +0.1 caps at 1, -0.1 gives 0.9.
        NotificationCenter.DefaultCenter.PostNotification(null, "IncreasePlayerBlood");
        Assert.Equal(1f, fill.fillAmount, 3);
        NotificationCenter.DefaultCenter.PostNotification(null, "DecreasePlayerBlood");
        Assert.Equal(0.9f, fill.fillAmount, 3);
        NotificationCenter.DefaultCenter.PostNotification(null, "HVerwoedDecreasePlayerBlood");
        Assert.Equal(0.85f, fill.fillAmount, 3);
        NotificationCenter.DefaultCenter.PostNotification(null, "IncreasePlayerBlood");
        Assert.Equal(0.95f, fill.fillAmount, 3);
        NotificationCenter.DefaultCenter.PostNotification(null, "IncreasePlayerBlood");
        Assert.Equal(1f, fill.fillAmount, 3);
        NotificationCenter.DefaultCenter.PostNotification(null, "DecreasePlayerBlood");
        Assert.Equal(0.9f, fill.fillAmount, 3);
    }

    [Fact]
    public void GameOverShowsTheAdWhenTheDrawGivesOne()
    {
        Stage();
        UnityEngine.Random.InitState(2); // with this seed the game-over draw gives 1
        string output = Play.Run("touch wall", "wait 7.2");
        // Split returns one more piece than there are matches, so this checks the ad text appears
        // exactly once.
        Assert.Equal(1, output.Split("Ad shown").Length - 1);
        Assert.False(pub.loadpub);
    }

    [Fact]
    public void LevelActorsMoveAsTheirScriptsSay()
    {
        Play.Fresh();
        Assert.Contains("decor (4.0, 3.0, 20.0)", Play.Run("load stage01"));
        Assert.Null(Play.Find("zone"));
        Vector3 left = Play.Find("obstacleleft").transform.position, right = Play.Find("obstacleright").transform.position;
        Vector3 light = Play.Find("light").transform.position;
        // niais copies the player's x of 2, and the camera stays 5 above and 10 behind the player.
        Play.Find("Player").transform.position = new Vector3(2, 0, 0);
        Play.Run("wait 3");
        // obstacleleft covers 9 units in 3 s.
        Assert.Equal(9, (Play.Find("obstacleleft").transform.position - left).magnitude, 1);
        Assert.Equal(1.185958f * 150, (Play.Find("obstacleright").transform.position - right).magnitude, 0);
        Assert.NotEqual(light, Play.Find("light").transform.position);
        Assert.Equal(2, Play.Find("niais").transform.position.x);
        Vector3 behind = Play.Find("Main Camera").transform.position - Play.Find("Player").transform.position;
        Assert.Equal(5, behind.y, 1);
        Assert.Equal(-10, behind.z, 1);
        // While freeze is set, obstacleright does not move.
        PlayerControl.freeze = true;
        right = Play.Find("obstacleright").transform.position;
        Play.Run("wait 1");
        Assert.Equal(right, Play.Find("obstacleright").transform.position);
        // Reaching 20 makes "zone" appear within one tick.
        GameManager1.score = 20;
        Play.Run("wait 0.02");
        Assert.NotNull(Play.Find("zone"));
    }

    [Fact]
    public void TouchedActorsReact()
    {
        Stage();
        Play.Run("touch Bouteille", "touch mater", "bump bouncer", "bump drunk");
        GameObject waiter = Play.Find("Bouteille(Clone)");
        // Comparing ToString output matches the positions at the precision Vector3 prints, rather
        // than by exact float equality.
        Assert.Equal(new Vector3(-0.3f, 0, 1.5f).ToString(), waiter.transform.position.ToString());
        Assert.Contains("givebottle", waiter.GetComponent<Animator>().triggers);
        Assert.Contains("victory", Play.Find("mater(Clone)").GetComponent<Animator>().triggers);
        Assert.Contains("bouncerarrestedmoola", Play.Find("bouncer(Clone)").GetComponent<Animator>().triggers);
        Assert.True(Play.Find("drunk(Clone)").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PrefetSpawnsEveryFiveSecondsFromTwentyPoints()
    {
        Stage();
        // No prefet spawns below 20 score; 5.1 s after reaching 20, one spawns with 270 degrees
        // yaw.
        Play.Run("wait 5");
        Assert.Null(Play.Find("prefet(Clone)"));
        GameManager1.score = 20;
        Play.Run("wait 5.1");
        Assert.Equal(270, Play.Find("prefet(Clone)").transform.eulerAngles.y, 1);
    }
}
