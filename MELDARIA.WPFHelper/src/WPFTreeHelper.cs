/*
 * Collects elements of a given type by walking the WPF logical tree. EnumElements climbs from an
 * element to its topmost logical ancestor, then searches depth-first downward from there. If that
 * ancestor is a Window, the windows it directly owns are searched as well, adding to the same
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// WPF 樹狀結構 Helper 類別
    /// </summary>
    public class WPFTreeHelper
    {
        /// <summary>
        /// 枚舉某一個物件內指定類型的所有的物件
        /// </summary>
        /// <param name="lstElement">指定類型的物件容器</param>
        /// <param name="type">指定類型</param>
        /// <param name="myElement">元件</param>
        public static void EnumChildren(List<FrameworkElement> lstElement, Type type, DependencyObject myElement)
        {
            // Matching is by runtime type, so subclasses of type count. The element itself is
            // tested before its children, which gives a pre-order list.
            if (type.IsInstanceOfType(myElement))
            {
                lstElement.Add(myElement as FrameworkElement);
            }
            System.Collections.IEnumerable elements = LogicalTreeHelper.GetChildren(myElement);

            if (elements == null)
            {
                return;
            }

            foreach (object obj in elements)
            {
                // Logical children that are not DependencyObjects, such as plain strings used as
                // content, are skipped.
                DependencyObject child = obj as DependencyObject;
                if (child != null)
                {
                    EnumChildren(lstElement, type, child);
                }
            }
        }
        /// <summary>
        /// 取得元件的根物件
        /// </summary>
        /// <param name="obj">元件</param>
        /// <returns>根物件</returns>
        private static DependencyObject GetRoot(DependencyObject obj)
        {
            DependencyObject root = null;

            // Climbs logical parents until none is left. An element with no logical parent is its
            // own root, and a null input returns null.
            for (; obj != null; obj = LogicalTreeHelper.GetParent(obj))
            {
                root = obj;
            }

            return root;
        }
        /// <summary>
        /// 枚舉父視窗(及視窗擁有的視窗)位於本身元件之下的所有指定類型的元件
        /// </summary>
        /// <param name="myElement">自己的元件</param>
        /// <param name="type">指定類型</param>
        /// <returns></returns>
        public static List<FrameworkElement> EnumElements(FrameworkElement myElement, Type type)
        {
            DependencyObject root = GetRoot(myElement);
            List<FrameworkElement> lst = new List<FrameworkElement>();
            EnumChildren(lst, type, root); //列出父視窗本身包含的所有指定類型元件
            Window wnd = root as Window;
            WindowCollection ownedWnds;
            if (wnd != null)
            {
                ownedWnds = wnd.OwnedWindows; //列出父視窗擁有的視窗
                // Only directly owned windows are searched; windows owned by those are not
                // visited.
                foreach (Window ownedWnd in ownedWnds)
                {
                    EnumChildren(lst, type, ownedWnd); //列出父視窗擁有的視窗本身包含的所有指定類型元件
                }
            }
            return lst;
        }
    }
}
