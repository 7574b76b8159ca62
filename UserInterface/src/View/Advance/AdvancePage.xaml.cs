/*
 * Hosts the advanced settings as tabs, one per group, switched by Checked handlers. Every handler
 * except ElE_Checked first calls SyncApu2 with the main window's background data. It then selects
 * its tab and loads a fixed hint page and content page into that tab's two frames. Every visit
 * shows the same page instances, so whatever they hold stays between switches. Folow_Checked also
 * calls SyncImu after SyncApu2.
 */
using System.Windows.Controls;


namespace UserInterface.View.Advance
{
    public partial class AdvancePage : Page
    {
        /// <summary>
        /// The main window, which every handler except ElE_Checked uses to reach the foreground
        /// model and the background data.
        /// </summary>
        public MainWindow myParent;
        /// <summary>
        /// Hint pages are built as field initializers, so they exist before the constructor body
        /// runs.
        /// </summary>
        public AdvanceFamingHit FamingHit = new AdvanceFamingHit();
        private AdvancePageProtectHit ProtectHit = new AdvancePageProtectHit();
        private AdvancePageLimitHit LimitHit = new AdvancePageLimitHit();
        private AdvancePageFolowHit FolowHit = new AdvancePageFolowHit();
        private AdvancePageEngineHit EngineHit = new AdvancePageEngineHit();
        private AdvancePageEIEHit EIEHit = new AdvancePageEIEHit();
        private AdvancePagePowerHit PowerHit = new AdvancePagePowerHit();
        /// <summary>
        /// Content pages receive this page in their constructors; of its fields, only myParent and
        /// FamingHit are public and so reachable through it.
        /// </summary>
        private AdvancePageFamingContent mainFaming;
        private AdvanceLimitContent mainLimit;
        private AdvanceProtectContent mainProtect;
        private AdvancePowerContent mainPower;
        private AdvanceFolowContent mainFolow;
        private AdvanceEngineContent mainEngine;
        private AdvanceElEContent mainElE;

        /// <summary>
        /// myParent and the content pages are assigned before InitializeComponent, so a Checked
        /// handler raised while the markup loads already finds them set.
        /// </summary>
        public AdvancePage(MainWindow myParent)
        {
            this.myParent = myParent;
            mainFaming = new AdvancePageFamingContent(this);
            mainLimit = new AdvanceLimitContent(this);
            mainProtect = new AdvanceProtectContent(this);
            mainPower = new AdvancePowerContent(this);
            mainFolow = new AdvanceFolowContent(this);
            mainEngine = new AdvanceEngineContent(this);
            mainElE = new AdvanceElEContent(this);
            this.InitializeComponent();
        }
        /// <summary>
        /// 姿态增益
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Faming_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            // Tab indexes do not follow the order of these handlers: Faming 0, Protect 1, Engine
            // 2, Power 3, Folow 4, Limit 5, ElE 6. A change to the tab order in the markup has to
            // be matched here.
            myTab.SelectedIndex = 0;
            famingHitFrame.Navigate(FamingHit);
            famingContentFrame.Navigate(this.mainFaming);
        }

        /// <summary>
        /// 安全保护
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Protect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            myTab.SelectedIndex = 1;
            protectHitFrame.Navigate(ProtectHit);
            protectContentFrame.Navigate(this.mainProtect);
        }
        /// <summary>
        /// 限制环境
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Limit_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            myTab.SelectedIndex = 5;
            limitHitFrame.Navigate(LimitHit);
            limitContentFrame.Navigate(this.mainLimit);
        }
        /// <summary>
        /// 电源方面的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Power_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            myTab.SelectedIndex = 3;
            powerHitFrame.Navigate(this.PowerHit);
            powerContentFrame.Navigate(this.mainPower);
        }
        /// <summary>
        /// 导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Folow_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            myParent.ForeGround.AdvancePage.SyncImu(myParent.getBackgroundData());
            myTab.SelectedIndex = 4;
            folowHitFrame.Navigate(this.FolowHit);
            folowContentFrame.Navigate(this.mainFolow);
        }
        /// <summary>
        /// 电调方面的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Engine_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myParent.ForeGround.AdvancePage.SyncApu2(myParent.getBackgroundData());
            myTab.SelectedIndex = 2;
            engineHitFrame.Navigate(this.EngineHit);
            engineContentFrame.Navigate(this.mainEngine);
        }
        /// <summary>
        /// E颈推荐参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ElE_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            myTab.SelectedIndex = 6;
            eleHitFrame.Navigate(this.EIEHit);
            eleContentFrame.Navigate(this.mainElE);
        }
    }
}
