/*
 * Checks that creating a 640 by 480 GoVis window returns OK and a positive id, which deletes with
 * OK again.
 */
using System;
using GoHMI;
using Xunit;

namespace Tests
{
    public class ImportGoVisTests
    {
        [Fact]
        public void WindowCreateReachesTheRendererAndGivesAnId()
        {
            Assert.Equal((int)Defines_GoVis.GoVis_RetValue.ret_OK, Import_GoVis.GoVis_Window_Create(IntPtr.Zero, 1, 0, 0, 640, 480, out int windowID));
            Assert.True(windowID > 0);
            Assert.Equal((int)Defines_GoVis.GoVis_RetValue.ret_OK, Import_GoVis.GoVis_Window_Delete(windowID));
        }
    }
}
