/*
 * Hosts the base settings tabs. Each Checked handler first asks the foreground BasePage model to
 * sync from the background data, then selects a tab in myTable and navigates that tab's two
 * frames, one to a hint page and one to a content page. Hint pages are built once as field
 * initializers and content pages once in the constructor, so each visit shows the same instances.
 * Tabs 0 to 4 hold plane, fix, gain, control and magnetic.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DroneDataLibary;
using UserInterface.Modle;
using UserInterface.Modle.ForeGround;
using UserInterface.Modle.ForeGround.BasePageItem;

namespace UserInterface.View.Base
{
    /// <summary>
    /// BasePage.xaml 的交互逻辑
    /// </summary>
    public partial class BasePage : Page
    {
        public BasePagePlaneHit planeHit = new BasePagePlaneHit();
        private BasePageFixHit fixHit = new BasePageFixHit();

        private BasePageSensibilidadeHit SensibilidadeHit = new BasePageSensibilidadeHit();
        private BasePageSensibilidadeAdvance SensibilidadeAdvHit = new BasePageSensibilidadeAdvance();
        public BasePageControlHit ControlHit = new BasePageControlHit();
        public BasePageMagneticHit MagneticHit = new BasePageMagneticHit();
        public MainWindow myParent;
        public BasePagePlaneContent mainPlane;
        private BasePageFixContent mainFix;
        private BasePageGainContentBase mainGainBase;
        private BasePageGainContentAdvance mainGainAdv;
        private BasePageEngineContent mainEngAdv;
        private BasePageControlContent mainControlAdv;
        private BasePageMagneticContent mainMagnetic;
        private BasePagePlaneCustom mainPlaneCustom;

        public BasePagePlaneHit PlaneHit
        {
            get { return planeHit; }
            set { planeHit = value; }
        }

        public BasePageFixHit FixHit
        {
            get { return fixHit; }
            set { fixHit = value; }
        }

        /// <summary>
        /// The content pages receive this page before InitializeComponent runs. The three event
        /// hooks are attached afterwards, once mainGainBase, mainGainAdv and mainPlane exist. They
        /// let a content page switch the gain tab between its base and advanced pairs, or switch
        /// the plane tab to the custom pair.
        /// </summary>
        public BasePage(MainWindow myParent)
        {
            this.myParent = myParent;
            mainPlane = new BasePagePlaneContent(this);
            mainFix = new BasePageFixContent(this);
            mainGainBase = new BasePageGainContentBase(this);
            mainGainAdv = new BasePageGainContentAdvance(this);
            mainEngAdv = new BasePageEngineContent(this);
            mainControlAdv = new BasePageControlContent(this);
            mainMagnetic = new BasePageMagneticContent(this);
            mainPlaneCustom = new BasePagePlaneCustom(this);
            this.InitializeComponent();
            mainGainBase.Adv += GainAdv_Checked;
            mainGainAdv.Base += GainBase_Checked;
            mainPlane.Custom += PlaneCustom_Checked;
        }

        public void Plane_Checked(object sender, RoutedEventArgs e)
        {
            // Plane, gain, control and custom plane use SyncApu1, while fix and magnetic use
            // SyncImu. In every handler the sync runs before the tab changes and the frames
            // navigate.
            myParent.ForeGround.BasePage.SyncApu1(myParent.getBackgroundData());
            myTable.SelectedIndex = 0;
            planeHitFrame.Navigate(planeHit);
            planeContentFrame.Navigate(mainPlane);
            
        }
        public void Fix_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncImu(myParent.getBackgroundData());
            myTable.SelectedIndex = 1;
            fixHitFrame.Navigate(fixHit);
            fixContentFrame.Navigate(mainFix);
        }
        public void GainBase_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncApu1(myParent.getBackgroundData());
            myTable.SelectedIndex = 2;
            gainHitFrame.Navigate(SensibilidadeHit);
            gainContentFrame.Navigate(mainGainBase);
            
        }
        /// <summary>
        /// Shares tab index 2 with GainBase_Checked. Only the pages differ, so the two handlers
        /// swap which pair fills the gain tab.
        /// </summary>
        public void GainAdv_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncApu1(myParent.getBackgroundData());
            myTable.SelectedIndex = 2;
            gainHitFrame.Navigate(SensibilidadeAdvHit);
            gainContentFrame.Navigate(mainGainAdv);
        }
        public void Engine_Checked(object sender, RoutedEventArgs e)
        {
           
        }
        public void Control_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncApu1(myParent.getBackgroundData());
            myTable.SelectedIndex = 3;
            controlHitFrame.Navigate(ControlHit);
            controlContentFrame.Navigate(mainControlAdv);
        }

        public void Magnetic_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncImu(myParent.getBackgroundData());
            myTable.SelectedIndex = 4;
            MagneticHitFrame.Navigate(MagneticHit);
            MagneticContentFrame.Navigate(mainMagnetic);
        }

        public void PlaneCustom_Checked(object sender, RoutedEventArgs e)
        {
            myParent.ForeGround.BasePage.SyncApu1(myParent.getBackgroundData());
            myTable.SelectedIndex = 0;
            // Uses the hint page owned by mainPlane rather than a field of this class, while
            // staying on tab 0 like Plane_Checked.
            planeHitFrame.Navigate(mainPlane.PlaneCustonHit);
            planeContentFrame.Navigate(mainPlaneCustom);
        }
    }
}
