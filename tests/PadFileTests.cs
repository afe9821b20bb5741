/*
 * Checks the pad file format. One test writes sheets to a memory stream with Pad.SheetsToStream
 * and reads them back with Pad.StreamToSheets; the other gives StreamToSheets hand-written text
 * with broken records. Each record is a line of quoted, semicolon-separated fields led by a tag;
 * POINT records before any SHEET are dropped. The assembly attribute turns off parallel runs,
 * because the Fixture-based tests share DataManager's static fields and the settings file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using HandNotes.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HandNotes.Tests
{
    public class PadFileTests
    {
        [Fact]
        public void WrittenSheetsAreReadBackWhole()
        {
            Sheet sheet = new Sheet();
            sheet.BackColor = Color.FromArgb(255, 255, 255);
            sheet.Style = Sheet.SheetStyles.Karo;
            sheet.Size = new Size(300, 200);
            sheet.Text = "a;b'c";
            DateTime alarm = new DateTime(2030, 5, 6, 7, 8, 1);
            // The alarm has a non-zero second, so the round trip must keep the time down to the
            // second, as in the yyyyMMddHHmmss form.
            sheet.AlarmSet(alarm);
            LineSet pen = new LineSet(new Point(1, 2));
            pen.Add(new Point(3, 4));
            pen.MyColor = Color.FromArgb(255, 0, 0);
            pen.Thickness = Pad.PenThicknesses.big;
            LineSet rubber = new LineSet(new Point(5, 6));
            rubber.RubberMode = true;
            LineSet marker = new LineSet(new Point(7, 8));
            marker.MarkerMode = true;
            sheet.Add(pen);
            sheet.Add(rubber);
            sheet.Add(marker);

            MemoryStream stream = new MemoryStream();
            // A second, empty sheet checks that sheets without strokes are still written and
            // counted.
            Pad.SheetsToStream(new List<Sheet> { sheet, new Sheet() }, stream);
            stream.Position = 0;
            List<Sheet> read = Pad.StreamToSheets(stream);

            Assert.Equal(2, read.Count);
            Sheet back = read[0];
            Assert.Equal(sheet.ID, back.ID);
            // Colors are compared through ToArgb, because Color equality also compares how a color
            // was made, not only its value.
            Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), back.BackColor.ToArgb());
            // MarkerColor was never set on the original, so Yellow is expected after reading.
            Assert.Equal(Color.Yellow, back.MarkerColor);
            Assert.Equal(Sheet.SheetStyles.Karo, back.Style);
            Assert.Equal(new Size(300, 200), back.Size);
            Assert.Equal("a;b'c", back.Text);
            Assert.Equal(alarm, back.AlarmDateTime);
            Assert.Equal(3, back.Count);
            Assert.Equal(new[] { new Point(1, 2), new Point(3, 4) }, back[0].ToArray());
            Assert.Equal(Color.Red.ToArgb(), back[0].MyColor.ToArgb());
            Assert.Equal(Pad.PenThicknesses.big, back[0].Thickness);
            Assert.True(back[1].RubberMode);
            Assert.True(back[2].MarkerMode);
        }

        [Fact]
        public void MalformedLinesAreSkippedAndTheRestIsRead()
        {
            // Trace: the first POINT comes before any SHEET and is dropped. SHEET 255,0,0 gives a
            // red first sheet. The SIZE with "x" and the one-field POINT are skipped, so the line
            // set holds only (3,4). BOGUS is ignored, and the last SHEET starts a second sheet
            // with Blank style.
            string file = "'POINT';'1';'1'\n'SHEET';'255';'0';'0';'1'\n'SIZE';'x';'2'\n'LINESET';'0';'0';'0';'2'\n"
                + "'POINT';'1'\n'POINT';'3';'4'\n'BOGUS'\n'SHEET';'0';'0';'255';'0'\n";
            List<Sheet> read = Pad.StreamToSheets(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(file)));

            Assert.Equal(2, read.Count);
            Assert.Equal(Color.Red.ToArgb(), read[0].BackColor.ToArgb());
            Assert.Equal(new[] { new Point(3, 4) }, Assert.Single(read[0]).ToArray());
            Assert.Equal(Sheet.SheetStyles.Blank, read[1].Style);
        }
    }
}
