/*
 * Builds gradient brushes that each paint a ramp from white to red ending at a set point, then cut
 * sharply back to white for the rest of their length. initLinear, run once from the constructor,
 * fills Linear_L1 through Linear_L5 with four stops each. Their red edges sit at offsets 0.05,
 * 0.25, 0.45, 0.65 and 0.85. The same StartStop and EndStop objects go into every brush, so the
 * brushes differ only in their middle pair of stops.
 */
using System.Windows.Media;

namespace UserInterface.Modle.ForeGround.AdvancePageItems
{
    class AdvanceEnginePic
    {
        
        /// <summary>
        /// These are public fields, so callers use a brush directly; each is created empty and gets
        /// its stops only in initLinear. With the default start and end points of a
        /// LinearGradientBrush, the offsets run along the diagonal from top-left to bottom-right.
        /// </summary>
        public LinearGradientBrush Linear_L1 = new LinearGradientBrush();
        public LinearGradientBrush Linear_L2 = new LinearGradientBrush();
        public LinearGradientBrush Linear_L3 = new LinearGradientBrush();
        public LinearGradientBrush Linear_L4 = new LinearGradientBrush();
        public LinearGradientBrush Linear_L5 = new LinearGradientBrush();
        public LinearGradientBrush Linear_L6 = new LinearGradientBrush();

        public AdvanceEnginePic()
        {
            initLinear();
        }

        private void initLinear()
        {
            GradientStop StartStop = new GradientStop();
            GradientStop EndStop = new GradientStop();
            GradientStop RStop1 = new GradientStop();
            GradientStop RStop2 =new GradientStop();
            GradientStop RStop3 = new GradientStop();
            GradientStop RStop4 = new GradientStop();
            GradientStop RStop5 = new GradientStop();


            Color wcolor = new Color();
            wcolor.A = 255;
            wcolor.R = 255;
            wcolor.G = 255;
            wcolor.B = 255;
            StartStop.Color = wcolor;
            StartStop.Offset = 0.00;

            // A red stop and a white stop at the same offset make a hard edge: for Linear_L1 the
            // colour blends from white to red over 0 to 0.05, then switches to white at 0.05.
            GradientStop RStop3_2 = new GradientStop();
            Color rcolor = new Color();
            rcolor.A = 255;
            rcolor.R = 255;
            rcolor.G = 0;
            rcolor.B = 0;
            RStop3_2.Color = rcolor;
            RStop3_2.Offset = 0.05;

            RStop1.Color = wcolor;
            RStop1.Offset = 0.05;

            EndStop.Color = wcolor;
            EndStop.Offset = 1.00;

            // E_2, E_4, E_6 and E_8 are the red stops for Linear_L2 to Linear_L5; below, each is
            // paired with a white stop at the same offset.
            GradientStop E_2 = new GradientStop();
            Color ecolor = new Color();
            ecolor.A = 255;
            ecolor.R = 255;
            ecolor.G = 0;
            ecolor.B = 0;
            E_2.Color = ecolor;
            E_2.Offset = 0.25;

            GradientStop E_4 = new GradientStop();
            Color e4color = new Color();
            e4color.A = 255;
            e4color.R = 255;
            e4color.G = 0;
            e4color.B = 0;
            E_4.Color = e4color;
            E_4.Offset = 0.45;

            GradientStop E_6 = new GradientStop();
            Color e6color = new Color();
            e6color.A = 255;
            e6color.R = 255;
            e6color.G = 0;
            e6color.B = 0;
            E_6.Color = e6color;
            E_6.Offset = 0.65;

            GradientStop E_8= new GradientStop();
            Color e8color = new Color();
            e8color.A = 255;
            e8color.R = 255;
            e8color.G = 0;
            e8color.B = 0;
            E_8.Color = e8color;
            E_8.Offset = 0.85;


            // Stops are added in rising offset order. Adding StartStop and EndStop to several
            // collections shares those instances, so a later change to either one alters every
            // brush that holds it.
            Linear_L1.GradientStops.Add(StartStop);
            Linear_L1.GradientStops.Add(RStop3_2);
            Linear_L1.GradientStops.Add(RStop1);
            Linear_L1.GradientStops.Add(EndStop);

            Linear_L2.GradientStops.Add(StartStop);
            Linear_L2.GradientStops.Add(E_2);
            RStop2.Color = wcolor;
            RStop2.Offset = 0.25;
            Linear_L2.GradientStops.Add(RStop2);
            Linear_L2.GradientStops.Add(EndStop);

            Linear_L3.GradientStops.Add(StartStop);
            Linear_L3.GradientStops.Add(E_4);
            RStop3.Color = wcolor;
            RStop3.Offset = 0.45;
            Linear_L3.GradientStops.Add(RStop3);
            Linear_L3.GradientStops.Add(EndStop);

            Linear_L4.GradientStops.Add(StartStop);
            Linear_L4.GradientStops.Add(E_6);
            RStop4.Color = wcolor;
            RStop4.Offset = 0.65;
            Linear_L4.GradientStops.Add(RStop4);
            Linear_L4.GradientStops.Add(EndStop);

            Linear_L5.GradientStops.Add(StartStop);
            Linear_L5.GradientStops.Add(E_8);
            RStop5.Color = wcolor;
            RStop5.Offset = 0.85;
            Linear_L5.GradientStops.Add(RStop5);
            Linear_L5.GradientStops.Add(EndStop);

        }
    }
}
