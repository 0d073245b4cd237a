using System;
using System.Drawing;
using System.Windows.Forms;
using DalvaNo.COMath;
using DalvaNo.VelteTia;
using Xunit;

namespace EntrustStamp.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void SmokeCanvas()
        {
            var canvas = new COGeneralCanvas();
            Assert.NotNull(canvas);
        }
    }
}
