/*
 * Carries integer widths and left positions under control-style property names, plus a list of
 * further left values, as a plain settable holder with no logic of its own.
 */
namespace ClientCommon.Dto
{
    using System.Collections.Generic;

    public class FormTempDto
    {
        /// <summary>
        /// The name is spelled elementHost1With, not Width, so any code that reads or binds it by
        /// name must use this exact spelling.
        /// </summary>
        public int elementHost1With { get; set; }
        public int panel4Width { get; set; }
        public int trackBarWidth { get; set; }
        public int pictureBox2Left { get; set; }
        public int panel5Left { get; set; }
        public int panel6Left { get; set; }
        public int pictureBox3Left { get; set; }
        public int volumeBar1Left { get; set; }
        public int pictureBox4Left { get; set; }
        public int speedxLeft { get; set; }
        public int skinLabel3Left { get; set; }
        public int skinLabel1Left { get; set; }
        public int pictureBox9Left { get; set; }
        public int bitPanelLeft { get; set; }
        public int speedPanelLeft { get; set; }
        public int skinPictureBox1Left { get; set; }
        /// <summary>
        /// No constructor creates this list, so it stays null until assigned and must be checked
        /// before reading or adding.
        /// </summary>
        public List<int> pointLeft { get; set; }
    }
}
