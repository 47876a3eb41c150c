using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, each through the example's level and commands as the start runs them.
/// </summary>
public class GameTests
{
    static private string[] Alternating = { "SMALL:Take the stairs|Take the lift", "BIG:Open the door|Knock", "SMALL:Sit down", "BIG:Leave" };

    static private Level Play(string[] _strCogs, params string[] _strCommands)
    {
        Level level = new Level(_strCogs);
        foreach (string strCommand in _strCommands)
        {
            level.Run(strCommand);
        }

        return level;
    }

    static private MovePiece Cog(int _iCog)
    {
        return GameObject.Find("Cog " + _iCog).GetComponent<MovePiece>();
    }

    static private string Story()
    {
        return GameObject.Find("Story").GetComponent<TextMesh>().text;
    }

    [Fact]
    public void TouchingAChoiceOfTheActiveCogLinksOnlyOnce()
    {
        Level level = Play(Alternating, "touch 1 0 1", "wait 0.02");
        Assert.Equal("\" Take the lift\" ", Story());
        Assert.Equal(3, GameManager.CogCount);
        Assert.Equal("ActiveGear", Cog(1).renderer.material.name);
        Assert.Equal("ClearedGear", Cog(0).renderer.material.name);
        Assert.Equal(-15f, Cog(1).fSpeed);

        level.Run("touch 3 2 0");
        level.Run("touch 3 3 0");
        level.Run("touch 2 1 0");
        level.Run("touch 1 2 0");
        level.Run("wait 0.02");
        Assert.Equal(2, GameManager.CogCount);
        Assert.Equal("\" Take the lift Open the door\" ", Story());
    }

    [Fact]
    public void TheStoryWrapsAtAbout100CharactersAndStopsPast1000()
    {
        string[] strCogs = new string[14];
        for (int i = 0; i < strCogs.Length; ++i)
        {
            strCogs[i] = (i % 2 == 0 ? "SMALL:Cog " : "BIG:Cog ") + i + " walks along the quiet river path under the old stone bridge and listens to the water";
        }

        Level level = Play(strCogs);
        for (int i = 1; i < strCogs.Length; ++i)
        {
            string strBefore = Story();
            level.Run("touch " + i + " " + (i - 1) + " 0");
            level.Run("wait 0.02");
            Assert.True(strBefore.Length < 1000 || strBefore == Story());
        }

        string[] strLines = Story().Split(System.Environment.NewLine);
        Assert.True(strLines.Length > 5);
        for (int i = 0; i < strLines.Length - 1; ++i)
        {
            Assert.Contains(" ", strLines[i]);
            Assert.InRange(strLines[i].Length, 90, 100);
        }
    }

    [Fact]
    public void BigThenBigOrSmallSmallBigOrNoLinkFor5SecondsLoses()
    {
        Play(new[] { "BIG:a", "BIG:b", "SMALL:c" }, "touch 1 0 0", "wait 0.02");
        Assert.True(GameManager.GameOver);
        Play(new[] { "SMALL:a", "SMALL:b", "BIG:c", "SMALL:d" }, "touch 1 0 0", "touch 2 1 0", "wait 0.02");
        Assert.True(GameManager.GameOver);
        Play(new[] { "SMALL:a", "BIG:b", "SMALL:c" }, "touch 1 0 0", "touch 2 1 0", "wait 0.02");
        Assert.False(GameManager.GameOver);
        Assert.Equal(1, GameManager.CogCount);

        Level level = Play(Alternating, "wait 4", "touch 1 0 0", "wait 4");
        Assert.False(GameManager.GameOver);
        level.Run("wait 1.1");
        Assert.True(GameManager.GameOver);

        Vector3 vecBefore = Cog(2).transform.position;
        level.Run("wait 0.1");
        level.Run("touch 2 1 0");
        Assert.NotEqual(vecBefore, Cog(2).transform.position);
        Assert.Equal(3, GameManager.CogCount);
    }

    [Fact]
    public void AClickAfterAWinLoadsTheNextLevelOnce2SecondsHavePassed()
    {
        string[] strCogs = { "SMALL:a", "BIG:b", "SMALL:c" };
        Level level = Play(strCogs, "touch 1 0 0", "touch 2 1 0", "click 2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, GameManager.CogCount);

        level.Run("wait 2");
        level.Run("click 2");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(3, GameManager.CogCount);

        foreach (string strCommand in new[] { "touch 1 0 0", "touch 2 1 0", "wait 2", "click 2" })
        {
            level.Run(strCommand);
        }

        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void AClickOnTheActiveCogAfterALossRestartsTheLevel()
    {
        Play(new[] { "BIG:a", "BIG:b", "SMALL:c" }, "touch 1 0 0", "wait 2", "click 1");
        Assert.False(GameManager.GameOver);
        Assert.Equal(3, GameManager.CogCount);
        Assert.Equal(string.Empty, Story().Trim());

        Play(Alternating, "wait 5.1", "wait 2", "click 0");
        Assert.False(GameManager.GameOver);
    }

    [Fact]
    public void OnlyAnUnlinkedCogFollowsADrag()
    {
        Level level = Play(Alternating, "drag 2 700 500");
        Vector3 vecView = Camera.main.WorldToViewportPoint(Cog(2).transform.position);
        Assert.Equal(700f / Screen.width, vecView.x, 0.02f);
        Assert.Equal(500f / Screen.height, vecView.y, 0.02f);
        Assert.Equal(0f, Cog(2).transform.position.y);

        level.Run("touch 1 0 0");
        level.Run("touch 2 1 0");
        Vector3 vecActive = Cog(2).transform.position;
        Vector3 vecCleared = Cog(1).transform.position;
        level.Run("drag 2 100 100");
        level.Run("drag 1 100 100");
        Assert.Equal(vecActive, Cog(2).transform.position);
        Assert.Equal(vecCleared, Cog(1).transform.position);

        // Each press eases the starting cog a step toward the cursor.
        level = Play(Alternating);
        for (int i = 0; i < 20; ++i)
        {
            level.Run("click 3");
        }

        Assert.Equal(3f, Cog(0).transform.position.x, 0.1f);
        Assert.Equal(0f, Cog(0).transform.position.z, 0.1f);
    }

    [Fact]
    public void DraggingTheActiveCogIntoACornerAfterALossQuits()
    {
        string[] strCogs = { "BIG:a", "BIG:b", "SMALL:c" };
        Assert.False(Play(strCogs, "touch 1 0 0", "wait 2", "drag 1 400 300").bQuit);
        Assert.True(Play(strCogs, "touch 1 0 0", "wait 2", "drag 1 0 0").bQuit);
    }

    [Fact]
    public void TheFadeClearsWithinASecond()
    {
        Level level = Play(Alternating, "wait 0.5");
        Material matFade = GameObject.Find("Fade").renderer.material;
        Assert.InRange(matFade.color.a, 0.3f, 0.7f);
        level.Run("wait 0.6");
        Assert.Equal(0f, matFade.color.a);
    }

    [Fact]
    public void NextLevelHandsBackTheObjectOfThatName()
    {
        Play(Alternating);
        GameObject goFound = null;
        GameManager.NextLevel(ref goFound, "FormationCentre");
        Assert.NotNull(goFound.GetComponent<FormationCentre>());
    }
}
