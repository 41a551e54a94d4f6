/*
 * Shows a wizard-style dialog that displays one page at a time from an ordered list of
 * UserControls implementing IPropertyPage, hosted in m_grdContents. Back and Next notify the
 * current page, remove it, and walk the list in that direction past pages whose IsPageEnabled
 * returns false. They then show the page they land on, call its OnSetActive and take its
 * SheetTitle as the window title. Pages receive the sheet through ParentSheet and can toggle the
 * buttons; while Finish is enabled it is shown in place of Next. Finish notifies the current page
 * and closes the dialog with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    ///     PropertySheet.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PropertySheet : Window
    {
        /// <summary>
        /// Every node holds a control that also implements IPropertyPage, because Add accepts
        /// nothing else. Pages appear in the order they were added.
        /// </summary>
        private LinkedList<UserControl> m_lstContents = new LinkedList<UserControl>();
        /// <summary>
        /// The page now shown; it stays null until Window_Loaded runs with at least one page added.
        /// </summary>
        private LinkedListNode<UserControl> m_nodeCurrent = null;

        public PropertySheet()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
                throw exception;
            }
        }

        /// <summary>
        ///     Window_Loaded
        /// </summary>
        /// <param name="sender">이벤트 발생 객체</param>
        /// <param name="e">이벤트</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                IPropertyPage page;
                // With no pages added before loading, the window shows an empty content area and
                // none of the navigation state is set up.
                if (m_lstContents.Count > 0)
                {
                    m_nodeCurrent = m_lstContents.First;
                    m_grdContents.Children.Add(m_nodeCurrent.Value);

                    m_btn_Back.IsEnabled = false;
                    // This also refreshes Next and Finish through SetButtonStatus, which reads
                    // m_nodeCurrent.Next, so it must run after m_nodeCurrent is set. It runs before
                    // OnSetActive, so a page that enables Finish there keeps it, as in Next.
                    EnableFinishButton(false);

                    page = m_nodeCurrent.Value as IPropertyPage;
                    if (page != null)
                    {
                        page.OnSetActive();
                        Title = page.SheetTitle;
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
            }
        }

        /// <summary>
        ///     m_btn_Back_Click
        /// </summary>
        /// <param name="sender">이벤트 발생 객체</param>
        /// <param name="e">이벤트</param>
        private void m_btn_Back_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IPropertyPage page;
                LinkedListNode<UserControl> node;
                if (m_nodeCurrent != null && m_nodeCurrent.Previous != null)
                {
                    page = m_nodeCurrent.Value as IPropertyPage;
                    if (page != null)
                    {
                        // The page leaving the view is notified before its control is removed from
                        // the grid.
                        page.OnWizardBack();
                    }

                    m_grdContents.Children.Remove(m_nodeCurrent.Value);
                    node = m_nodeCurrent;

                    node = m_nodeCurrent.Previous;
                    // Pages whose IsPageEnabled returns false are skipped. For example, with A
                    // enabled, B disabled and C current, Back goes to A. The cast is not
                    // null-checked, and it holds because Add stores only IPropertyPage controls.
                    while (node != null)
                    {
                        if ((node.Value as IPropertyPage).IsPageEnabled())
                        {
                            break;
                        }
                        else
                        {
                            node = node.Previous;
                        }
                    }
                    // If no earlier page is enabled, the current page stays selected and is added
                    // back to the grid as it was.
                    if (node != null)
                    {
                        m_nodeCurrent = node;
                    }  

                    m_grdContents.Children.Add(m_nodeCurrent.Value);

                    page = m_nodeCurrent.Value as IPropertyPage;
                    if (page != null)
                    {
                        page.OnSetActive();
                        Title = page.SheetTitle;
                    }

                    // Back is disabled only when the shown node is first in the list, not when
                    // every earlier page is disabled.
                    if (m_nodeCurrent.Previous == null)
                    {
                        m_btn_Back.IsEnabled = false;
                    }

                    // Runs after OnSetActive, so any Finish state the page sets on activation is
                    // already in place when Next and Finish are laid out.
                    SetButtonStatus();
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
            }
        }

        /// <summary>
        ///     m_btn_Next_Click
        /// </summary>
        /// <param name="sender">이벤트 발생 객체</param>
        /// <param name="e">이벤트</param>
        private void m_btn_Next_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IPropertyPage page;
                LinkedListNode<UserControl> node;
                if (m_nodeCurrent != null && m_nodeCurrent.Next != null)
                {
                    // Leaving the first page means a previous page now exists, so Back becomes
                    // usable.
                    if (m_nodeCurrent.Previous == null)
                    {
                        m_btn_Back.IsEnabled = true;
                    }

                    page = m_nodeCurrent.Value as IPropertyPage;
                    if (page != null)
                    {
                        page.OnWizardNext();
                    }

                    m_grdContents.Children.Remove(m_nodeCurrent.Value);
                    node = m_nodeCurrent;

                    node = m_nodeCurrent.Next;
                    while (node != null)
                    {
                        if ((node.Value as IPropertyPage).IsPageEnabled())
                        {
                            break;
                        }
                        else
                        {
                            node = node.Next;
                        }
                    }
                    // If every later page is disabled, the walk ends at null and the current page
                    // is shown again.
                    if (node != null)
                    {
                        m_nodeCurrent = node;
                    }   

                    m_grdContents.Children.Add(m_nodeCurrent.Value);
                    // Runs before OnSetActive; a page that enables Finish there triggers a second
                    // refresh through EnableFinishButton.
                    SetButtonStatus();

                    page = m_nodeCurrent.Value as IPropertyPage;
                    if (page != null)
                    {
                        page.OnSetActive();
                        Title = page.SheetTitle;
                    }
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
            }
        }

        /// <summary>
        ///     m_btn_Finish_Click
        /// </summary>
        /// <param name="sender">이벤트 발생 객체</param>
        /// <param name="e">이벤트</param>
        private void m_btn_Finish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IPropertyPage page = m_nodeCurrent.Value as IPropertyPage;
                if (page != null)
                {
                    // The current page gets OnWizardFinish before the dialog closes, so it can
                    // save its input.
                    page.OnWizardFinish();
                }

                // Setting DialogResult tells a ShowDialog caller that the wizard completed, as
                // opposed to being cancelled.
                DialogResult = true;
                Close();
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
            }
        }

        /// <summary>
        ///     Captions from the language data; null keeps the English defaults.
        /// </summary>
        /// <param name="lngData">language data, or null</param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // When the language table has an entry keyed 52, that entry becomes the Cancel
            // button's caption.
            if (lngData != null && lngData.LngList.IndexOfKey(52) >= 0)
            {
                m_btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(52));
            }
        }

        /// <summary>
        ///     UserControl을 추가한다.
        /// </summary>
        /// <param name="uc">추가한 UserControl</param>
        public void Add(UserControl uc)
        {
            // Controls that do not implement IPropertyPage are ignored without any error.
            IPropertyPage page = uc as IPropertyPage;
            if (page != null)
            {
                m_lstContents.AddLast(uc);
                // Gives the page a way back to the sheet, so it can call EnableFinishButton,
                // EnablePrevButton or EnableNextButton.
                page.ParentSheet = this;
            }
        }

        /// <summary>
        ///     버튼 상태 변경
        /// </summary>
        private void SetButtonStatus()
        {
            // Finish and Next share one slot: while Finish is enabled, Next is hidden.
            if (m_btn_Finish.IsEnabled == true)
            {
                m_btn_Next.Visibility = Visibility.Hidden;
                m_btn_Finish.Visibility = Visibility.Visible;
            }
            else
            {
                m_btn_Next.Visibility = Visibility.Visible;
                // Next is enabled whenever any node follows, even if every following page is
                // disabled; in that case Next leaves the view on the current page.
                if (m_nodeCurrent.Next != null)
                {
                    m_btn_Next.IsEnabled = true;
                }
                else
                {
                    m_btn_Next.IsEnabled = false;
                }
                m_btn_Finish.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        ///     Finish 버튼 Enable / Disable
        /// </summary>
        /// <param name="bEnable">Enable 여부</param>
        public void EnableFinishButton(bool bEnable)
        {
            m_btn_Finish.IsEnabled = bEnable;
            // The layout is refreshed at once, so enabling Finish immediately hides Next.
            SetButtonStatus();
        }

        /// <summary>
        ///     Back 버튼 Enable / Disable
        /// </summary>
        /// <param name="bEnable">Enable 여부</param>
        public void EnablePrevButton(bool bEnable)
        {
            // Unlike Finish, this does not refresh the layout; Back and Next navigation set Back
            // again after every move.
            m_btn_Back.IsEnabled = bEnable;
        }

        /// <summary>
        ///     Next 버튼 Enable / Disable
        /// </summary>
        /// <param name="bEnable">Enable 여부</param>
        public void EnableNextButton(bool bEnable)
        {
            // This does not refresh the layout; the next SetButtonStatus call, run after each Back
            // or Next move or by EnableFinishButton, overwrites this value based on whether
            // another node follows.
            m_btn_Next.IsEnabled = bEnable;
        }
    }
}
