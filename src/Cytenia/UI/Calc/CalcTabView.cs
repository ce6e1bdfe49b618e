/*
 * Nests in the partial CalcTabView control a serializable helper that keeps one shared instance
 * and exposes two static methods returning fixed boolean values.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Mvvm.POCO;
using static Cytenia.CalcState;

namespace Cytenia.UI.Calc
{
    public partial class CalcTabView : XtraUserControl
    {
        [Serializable]
        private sealed class StateOrder
        {
            public static readonly StateOrder Instance;

            static StateOrder()
            {
                // Runs once before first use of the type, so Instance is set before any read.
                Instance = new StateOrder();
            }

            public StateOrder()
            {
            }

            /// <summary>
            /// Always returns true and reads no state.
            /// </summary>
            internal static bool RateEvent()
            {
                return true;
            }

            /// <summary>
            /// Always returns false, the opposite constant to RateEvent.
            /// </summary>
            internal static bool CallEvent()
            {
                return false;
            }
        }
    }
}
