namespace JCodec.Tests
{
    using JCodec.Common;
    using JCodec.Containers.Mp4.Boxes;
    using JCodec.MovTool;
    using Xunit;
    using Assert = Xunit.Assert;

    /// <summary>
    /// The JCodec binding's calls run through JNI; without a Java VM each call returns its default.
    /// </summary>
    public class JCodecBindingTests
    {
        [Fact]
        public void BoundCallsRunAgainstTheJniStandIn()
        {
            using (var clip = new Java.IO.File("clip.mov"))
            {
                JCodecUtil.Format format = JCodecUtil.DetectFormat(clip);
                string fourcc = MediaInfoBox.InvokeFourcc();
                // There is no result to check here; the call passes as long as it returns without
                // throwing.
                new Strip().InvokeStrip(new MovieBox());

                Assert.Null(format);
                Assert.Null(fourcc);
            }
        }
    }
}
