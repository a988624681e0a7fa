/*
 * Plays command scripts through Play.Run and checks the case: its trip to the front and home,
 * which assembly steps wait for others, and the results screen. Play.Ordered only needs each
 * expected line somewhere after the previous one.
 */
using Xunit;

public class CaseTests
{
    [Fact]
    public void Case_IsCarriedToTheFront_LockedByL_AndPutHomeByBack()
    {
        // The case stays at z -1.20 after the first L; only after the second L does it reach z -5,
        // and Back returns it to z 0.
        var lines = Play.Run("button Play\nclick Case\nwait 0.1\nkey L\nwait 1\nshow Case\nkey L\nwait 2\nshow Case\n"
            + "button Back\nwait 2\nshow Case\nclick Case\nwait 2\nshow Case\n");
        Play.Ordered(lines, "Case active=True pos=(3.00, 0.00, -1.20)", "Case active=True pos=(3.00, 0.00, -5.00)",
            "Case active=True pos=(3.00, 0.00, 0.00)", "Case active=True pos=(3.00, 0.00, -5.00)");
    }

    [Fact]
    public void CaseSteps_WaitForTheOpenCoverAndTheFinishedBoard_AndTheInventoryStaysShut()
    {
        // Standoffs still shows after its first press because Cover came later; InstallMB stays
        // hidden, as this board was never finished.
        var lines = Play.Run("button Play\nclick Case\nwait 2\nbutton Inventory\nshow InventoryUI\nbutton Standoffs\nshow Standoffs\n"
            + "button Cover\nbutton Standoffs\nwait 0.1\nshow Standoffs\nshow InstallMB\n");
        Play.Ordered(lines, "InventoryUI active=False", "Standoffs active=True", "sound Skol", "Standoffs active=False", "InstallMB active=False");
    }

    [Fact]
    public void Assembly_PutsInStandoffs_ThePsu_AndTheFinishedBoard()
    {
        var lines = Play.Run(Play.CaseReady + "show InstallMB\n"
            + "button InstallPSU\nwait 5\nshow PSU\nbutton InstallMB\nwait 5\nshow Mainboard\n");
        Play.Ordered(lines, "sound Skol", "InstallMB active=True", "PSU active=True pos=(1.80, -1.20, -5.50)",
            "Mainboard active=True pos=(3.30, 0.20, -5.60)");
    }

    [Fact]
    public void Psu_WaitsWhileTheBoardIsOnItsWay_SoBothPathsEnd()
    {
        // A PSU press during the board's move leaves the PSU at z -8; the second press installs
        // it.
        var lines = Play.Run(Play.CaseReady + "button InstallMB\nwait 0.2\nbutton InstallPSU\nwait 5\nshow Mainboard\nshow PSU\n"
            + "button InstallPSU\nwait 5\nshow PSU\n");
        Play.Ordered(lines, "Mainboard active=True pos=(3.30, 0.20, -5.60)", "PSU active=True pos=(1.80, -1.50, -8.00)",
            "PSU active=True pos=(1.80, -1.20, -5.50)");
    }

    [Fact]
    public void Results_ShowSuccessAndTheFrozenTime_AndEscapeGoesToTheMenu()
    {
        var lines = Play.Run(Play.Assembled + "button IO\nbutton Cover\nwait 0.5\nshow Status\nshow Clock\nshow Time\nwait 2\nshow Clock\n"
            + "key Escape\nwait 0.5\nshow Menu\nhover Menu\n");
        Play.Ordered(lines, "Status active=True pos=(0.00, 0.00, 0.00) text=\"Success\" color=RGBA(0.000, 1.000, 0.000, 1.000)",
            "Clock", "Time", "Clock", "scene 0", "Menu active=True", "sound OnButton");
        string clock = lines.Find(line => line.StartsWith("Clock"));
        // Two equal Clock lines mean the clock stopped at the result; the Time line repeats that
        // text.
        Assert.Equal(2, Play.Count(lines, clock));
        Assert.Contains(clock.Substring(clock.IndexOf("text=")), lines.Find(line => line.StartsWith("Time")));
        // Loading scene 0 again must not restart the theme.
        Assert.Equal(1, Play.Count(lines, "sound Theme"));
    }
}
