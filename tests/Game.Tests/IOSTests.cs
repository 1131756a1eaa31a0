/*
 * Starts the game on the replay-demo or force-touch-demo scene and taps through it, checking the
 * printed lines. Lines tagged "[replaykit]" and "[device]" are recording and device events, "gui"
 * lines are on-screen buttons and text, and angle-bracket values are the states printed for the
 * FullController and PeekWindow objects. Every test gets its own run and save folder.
 */
using Xunit;

namespace Game.Tests
{
    public class IOSTests
    {
        [Fact]
        public void ReplayDemoRecordsShowsErrorsAndDiscards()
        {
            GameRun l_run = new GameRun("replay-demo");
            string l_stopped = l_run.Tap("wait 1", "gui Start Recording", "gui Stop Recording", "screen");
            Assert.Contains("[replaykit] recording stopped, recording available", l_stopped);
            // Carriage returns are stripped so that the check for two adjacent button lines holds
            // whatever line ending the output writer uses.
            Assert.Contains("gui button: Preview\ngui button: Discard", l_stopped.Replace("\r", ""));
            // Starting again while a stopped recording is still waiting is refused, and the
            // refusal is shown as the last error.
            Assert.Contains("gui: Last error: a recording is waiting", l_run.Tap("gui Start Recording", "screen"));
            string l_discarded = l_run.Tap("gui Discard", "screen");
            Assert.Contains("[replaykit] recording discarded", l_discarded);
            Assert.DoesNotContain("gui button: Preview", l_discarded);
        }

        [Fact]
        public void FullControllerAnimatesRecordingAndShareOnlyShowsWithARecording()
        {
            GameRun l_run = new GameRun("replay-demo");
            // The FullController state moves from ShowRecording to ShareIsShown to ShareIsHide as
            // recording starts, stops with a recording available, and that recording is discarded.
            // The share button exists only while a recording is available.
            Assert.Contains("FullController: <ShowRecording>", l_run.Tap("wait 1", "FullController ToggleRecording", "screen"));
            string l_stopped = l_run.Tap("FullController ToggleRecording", "screen");
            Assert.Contains("FullController: <ShareIsShown>", l_stopped);
            Assert.Contains("ShareOnlyController/ShareButton: Share", l_stopped);
            Assert.Contains("[replaykit] preview shown", l_run.Tap("FullController ShareVideo"));
            string l_discarded = l_run.Tap("gui Discard", "screen");
            Assert.Contains("FullController: <ShareIsHide>", l_discarded);
            Assert.DoesNotContain("ShareButton", l_discarded);
        }

        [Fact]
        public void ForceTouchDemoShowsPressureWindowAndVibrates()
        {
            GameRun l_run = new GameRun("force-touch-demo");
            // A held press of 3 is checked only against the exact info text it prints. The whole
            // run output, not just this tap's output, must also contain a stationary touch.
            Assert.Contains("InfoText:  75% stable [4]", l_run.Tap("TouchScreen Press 3", "screen"));
            Assert.Contains("Stationary Touch", l_run.Output);
            Assert.Contains("PeekWindow: <ShowLoopPanel>", l_run.Tap("ForceTouchDemo ShowWindow", "screen"));
            Assert.Contains("PeekWindow: <HideLoopPanel>", l_run.Tap("ForceTouchDemo/PeekWindow CloseClick", "screen"));
            Assert.Contains("[device] vibrate", l_run.Tap("ForceTouchDemo Vibrate"));
            // Once pressure is reported as unsupported, the info text changes to Not supported.
            Assert.Contains("InfoText: Not supported", l_run.Tap("TouchScreen SetPressureSupported false", "screen"));
        }
    }
}
