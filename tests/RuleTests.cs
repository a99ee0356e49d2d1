using System;
using System.IO;
using App.Security;
using ObleTra.Droid;
using Xamarin.Forms;
using Xunit;
using static ObleTra.Droid.Tests.Host;

namespace ObleTra.Droid.Tests
{
    // The rules the jobs rest on.
    [Collection("app")]
    public class RuleTests
    {
        public RuleTests() { Reset(); }

        // The slider to the part playing moves its time only; to a part not read, it seeks there.
        // (To the part read next, it starts that part; and why times pass 5000 in 3 s: see the
        // controls' test.)
        [Fact]
        public void ASliderDragActsByWhereItsPartStandsToThePageIndex()
        {
            PlayerForm player = ResumePlayer(Locked("seek.vg4", "On", false, 180, Data("part1.mkv"), Data("part0.mkv"), Data("part1.mkv")));
            int opened = 0;
            Player(player).Opening += (sender, e) => opened++;
            Assert.True(Pump(() => Player(player).IsPlaying && Player(player).Time > 0));
            Assert.Equal(2, SecureVideoSession.GetPageIndex());

            Drag(player, 5);
            Assert.True(Pump(() => Player(player).Time > 5000, 3));
            Assert.Equal(0, PlayerForm.CurrentPoint);
            Assert.Equal(2, SecureVideoSession.GetPageIndex());
            Assert.Equal(0, opened);

            Drag(player, 125);
            Assert.True(Pump(() => PlayerForm.CurrentPoint == 2 && Player(player).Time > 5000, 3));
            Assert.Equal(3, SecureVideoSession.GetPageIndex());
            Assert.Equal(1, opened);
        }

        // A "RowsForm" file's parts are read through DownloadRange as playback needs them.
        [Fact]
        public void ARowsFormFileIsReadPartByPart()
        {
            PlayerForm player = ResumePlayer(Locked("rows.vg4", "RowsForm", false, 120, Data("part0.mkv"), Data("part1.mkv")));
            Assert.True(Pump(() => Player(player).IsPlaying));

            Drag(player, 65);
            Assert.True(Pump(() => PlayerForm.CurrentPoint == 1 && Player(player).IsPlaying && Player(player).Time > 5000, 3));
            Assert.True(SecureVideoSession.pointReady);
            Assert.True(PlayerForm.timebarchange);
        }

        [Fact]
        public void AFileThatCantBeReadThrowsAndOpensNothing()
        {
            Page shown = Shown;
            string truncated = Locked("short.vg4", "On", false, 120, Data("part0.mkv"));
            File.WriteAllBytes(truncated, File.ReadAllBytes(truncated)[..10]);

            Assert.Throws<FileNotFoundException>(() => SecureVideoSession.LoadFile(Path.Combine(Dir, "missing.vg4")));
            Assert.Throws<EndOfStreamException>(() => SecureVideoSession.LoadFile(truncated));
            Assert.Same(shown, Shown);
        }
    }
}
