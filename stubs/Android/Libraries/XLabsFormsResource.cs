// Stand-in for XLabs.Forms.Resource: settable ids of the XLabs.Forms calendar resources that the app's Resource.UpdateIdValues writes into.
namespace XLabs.Forms
{
    /// <summary>
    /// The library's resource ids.
    /// </summary>
    public class Resource
    {
        /// <summary>Colour ids.</summary>
        public class Color
        {
            /// <summary>
            /// Every id in this stub has no initial value, so each reads zero until written; the
            /// library's own generated Resource class gives its fields built-in ids from the start.
            /// </summary>
            public static int calendar_active_month_bg;
            public static int calendar_bg;
            public static int calendar_divider;
            public static int calendar_highlighted_day_bg;
            public static int calendar_inactive_month_bg;
            public static int calendar_selected_day_bg;
            public static int calendar_selected_range_bg;
            public static int calendar_text_active;
            public static int calendar_text_inactive;
            public static int calendar_text_selected;
            public static int calendar_text_selector;
            public static int calendar_text_unselectable;
        }

        /// <summary>Dimension ids.</summary>
        public class Dimension
        {
            public static int calendar_day_headers_paddingbottom;
            public static int calendar_month_title_bottommargin;
            public static int calendar_month_topmargin;
            public static int calendar_text_medium;
            public static int calendar_text_small;
        }

        /// <summary>Drawable ids.</summary>
        public class Drawable
        {
            public static int ad16;
            public static int calendar_bg_selector;
        }

        /// <summary>View ids.</summary>
        public class Id
        {
            public static int calendar_grid;
            public static int calendar_view;
            public static int left_arrow;
            public static int right_arrow;
            public static int title;
        }

        /// <summary>Layout ids.</summary>
        public class Layout
        {
            public static int calendar_pager_layout;
            public static int calendar_picker;
            public static int dialog;
            public static int month;
            public static int week;
        }

        /// <summary>String ids.</summary>
        public class String
        {
            public static int ApplicationName;
            public static int Hello;
            public static int day_name_format;
            public static int full_date_format;
            public static int invalid_date;
            public static int library_name;
            public static int month_name_format;
        }

        /// <summary>Style ids.</summary>
        public class Style
        {
            public static int CalendarCell;
            public static int CalendarCell_CalendarDate;
            public static int CalendarCell_DayHeader;
            public static int CalendarTitle;
        }
    }
}
