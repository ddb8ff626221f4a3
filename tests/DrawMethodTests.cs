using MainFormWithIterface;
using Xunit;
namespace Tests
{
    public class DrawMethodTests
    {
        // The loading program sees the plug-in only through IDrawMethod.
        private static readonly IDrawMethod Drawer = new DrawMethod_Y_BQ_0.DrawMethod_Y_BQ_0();

        [Fact]
        public void OffersTheDrawerForY_BQ_0()
        {
            var (names, routine) = Drawer.DrawMethod();
            Assert.Equal(new[] { "Y_BQ_0" }, names);
            Assert.NotNull(routine);
        }
    }
}
