/*
 * Runs Starter.exe against a scratch Mono registry holding only HexSight version 4.2, expecting a
 * refusal instead of a PatternEditor start.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class StarterTests
    {
        [Fact]
        public void OldHexSightVersionIsRefused()
        {
            using (var scratch = new ScratchRegistry())
            {
                scratch.SetValue(@"SOFTWARE\WOW6432Node\LMI Technologies\HexSight", "Version", "4.2");
                string output = TestTools.RunInPty("Starter.exe", scratch.Environment());
                Assert.Contains("not suitable", output);
                // The refusal must also stop the launch, so the start message must be absent.
                Assert.DoesNotContain("Starting the PatternEditor", output);
            }
        }
    }
}
