/*
 * Loads stage01 and checks two engine behaviours. A notification posted through NotificationCenter
 * reaches GameManager1 only while its object exists, and a WaitForSeconds coroutine resumes only
 * after that much game time.
 */
using UnityEngine;
using Xunit;

public class EngineTests
{
    [Fact]
    public void PostedNotificationReachesLiveObserversOnly()
    {
        Play.Fresh();
        Play.Run("load stage01");
        NotificationCenter.DefaultCenter.PostNotification(null, "GetHeadphones");
        Assert.Equal(1, GameManager1.collectedheadphones);
        UnityEngine.Object.DestroyImmediate(Play.Find("GameManager1"));
        NotificationCenter.DefaultCenter.PostNotification(null, "GetHeadphones");
        Assert.Equal(1, GameManager1.collectedheadphones);
    }

    [Fact]
    public void CoroutineOnWaitForSecondsResumesOnGameTime()
    {
        Play.Fresh();
        Play.Run("load stage01");
        // With 2.9 seconds waited the question text is not shown yet, but after 0.2 more (3.1 in
        // all) it is, so the coroutine's wait ends between the two.
        Assert.DoesNotContain("titrequestion:", Play.Run("wait 2.9", "show"));
        Assert.Contains("titrequestion:", Play.Run("wait 0.2", "show"));
    }
}
