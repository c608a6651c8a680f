/*
 * Routes app analytics through one swappable IAnalyticsInstance held in a static property.
 * InitializeAnalyticsInstance stores it, and every other method forwards to it through
 * null-conditional calls, so nothing is recorded while it is null. The three TrackEvent overloads
 * all end in the dictionary overload, which normalizes the event name and turns every parameter
 * value into lower-case text before calling LogEvent. User id, user property and crash-log calls
 * pass their arguments through untouched. The nested Event and Param classes supply the snake_case
 * strings that callers use as event names and parameter keys.
 */
using Waiter.Mobile.Core.Infrastructure.Logging;

namespace Waiter.Mobile.Core.Infrastructure.Analytics;

public static class AppAnalytics
{
    /// <summary>
    /// Shared by all callers for the whole process. It is null until InitializeAnalyticsInstance
    /// runs, and each later call replaces the previous instance rather than adding another.
    /// </summary>
    private static IAnalyticsInstance AnalyticsInstance { get; set; }
    
    /// <summary>
    /// Needs to run before tracking starts: events sent earlier hit a null instance and are
    /// dropped, not buffered. Passing null turns all analytics off again.
    /// </summary>
    public static void InitializeAnalyticsInstance(IAnalyticsInstance analyticsInstance)
    {
        AnalyticsInstance = analyticsInstance;
    }
    
    /// <summary>
    /// Goes through the dictionary overload with an empty map, so the name is still normalized.
    /// </summary>
    public static void TrackEvent(string eventName)
    {
        TrackEvent(eventName, new Dictionary<object, object>());
    }
    
    /// <summary>
    /// Builds a one-entry map. A null parameterName makes the collection initializer throw
    /// ArgumentNullException, since Dictionary rejects null keys. For example,
    /// TrackEvent(Event.ItemPrinted, Param.Printed, true) logs item_printed with printed = "true".
    /// </summary>
    public static void TrackEvent(string eventName, string parameterName, object parameterValue)
    {
        TrackEvent(eventName, new Dictionary<object, object>
        {
            { parameterName, parameterValue}
        });
    }

    /// <summary>
    /// Central path for every event: it normalizes the name, turns values into strings, then
    /// forwards. Both normalizing steps run before the null check on the instance, so bad input
    /// throws even when analytics is not initialized. Examples are a null eventName failing at
    /// Replace and null parameters failing at ToDictionary.
    /// </summary>
    public static void TrackEvent(string eventName, Dictionary<object, object> parameters)
    {
        // Spaces become underscores, then everything is lower-cased: "Order Paid" becomes
        // "order_paid", which matches Event.OrderPaid.
        eventName = eventName.Replace(' ', '_').ToLower();
        
        // Keys are kept as given; only values change. Each value becomes its ToString() in lower
        // case, so true gives "true" and 3 gives "3". A null value, or one whose ToString()
        // returns null, becomes the text "null". A new dictionary is built, so the caller's map is
        // left as it was.
        Dictionary<object, object> lowerValueParameters = parameters.ToDictionary(
            parameter => parameter.Key,
            parameter => (object)(parameter.Value?.ToString()?.ToLower() ?? "null"));
        
        // Silently skipped when no instance has been set, although the normalizing work above has
        // already been done.
        AnalyticsInstance?.LogEvent(eventName, lowerValueParameters);
    }
    
    /// <summary>
    /// Forwards the id as-is, with no lower-casing, unlike event values.
    /// </summary>
    public static void SetAnalyticsUserId(string userId)
    {
        AnalyticsInstance?.SetUserId(userId);
    }

    /// <summary>
    /// Counterpart of SetAnalyticsUserId; does nothing while no instance is set.
    /// </summary>
    public static void ClearAnalyticsUserId()
    {
        AnalyticsInstance?.ClearUserId();
    }
    
    /// <summary>
    /// Name and value are passed unchanged; only TrackEvent normalizes text.
    /// </summary>
    public static void SetUserProperty(string name, string value)
    {
        AnalyticsInstance?.SetUserProperty(name, value);
    }
    
    /// <summary>
    /// Hands the message straight to the instance's crash log, or skips it if none is set.
    /// </summary>
    public static void AddCrashLog(string message)
    {
        AnalyticsInstance?.AddCrashLog(message);
    }
            
    /// <summary>
    /// Event name constants, already lower-case with underscores and no spaces, so TrackEvent's
    /// normalization leaves each one unchanged.
    /// </summary>
    public static class Event
    {
        public const string ItemAdded = "item_added";
        public const string ItemAddedByTop3Search = "item_added_by_top_3_search";
        public const string ItemAddedByBetweenTop4And6Search = "item_added_by_between_top_4_and_6_search";
        public const string ItemAddedByBetweenTop7And9Search = "item_added_by_between_top_7_and_9_search";
        public const string ItemAddedByTop10AndLowerSearch = "item_added_by_top_10_and_lower_search";
        public const string ItemCourseSet = "item_course_set";
        public const string ItemCommented = "item_commented";
        public const string ItemPrinted = "item_printed";
        public const string ItemServed = "item_served";
        public const string MarkScanned = "mark_scanned";
        public const string ItemRepeated = "item_repeated";
        public const string ItemUnserved = "item_unserved";
        public const string ItemStartedCooking = "item_started_cooking";
        public const string CourseStartedCooking = "course_started_cooking";
        public const string OpenScanner = "open_scanner";
        public const string GuestCardScanned = "guest_card_scanned";
        public const string GuestCardManuallyEntered = "guest_card_manually_entered";
        public const string GuestCheckinSuccess = "guest_checkin_success";
        public const string GuestCheckinFailed = "guest_checkin_failed";
        public const string GuestAdded = "guest_added";
        public const string GuestSelected = "guest_selected";
        public const string GuestDeleted = "guest_deleted";
        public const string OrderCreated = "order_created";
        public const string OpenOrder = "open_order";
        public const string MenuOpened = "menu_opened";
        public const string MenuClosed = "menu_closed";
        public const string MenuHeightChanged = "menu_height_changed";
        public const string OrderGroupedByCourse = "order_grouped_by_course";
        public const string OrderGroupedByGuests = "order_grouped_by_guests";
        public const string OrderPrinted = "order_printed";
        public const string PrintOrder = "print_order";
        public const string OpenOrderActions = "open_order_actions";
        public const string ExitOrder = "exit_order";
        public const string OpenCheckin = "open_checkin";
        public const string OpenPayment = "open_payment";
        public const string OrderPaid = "order_paid";
        public const string OpenGuestBill = "open_guest_bill";
        public const string OrderBilled = "order_billed";
        public const string OpenDiscountsAndSurcharges = "open_discounts_and_surcharges";
        public const string OpenLoyaltyPlant = "open_loyaltyplant";
        public const string ShowServedItems = "show_served_items";
        public const string HideServedItems = "hide_served_items";
        public const string ItemSplitted = "item_splitted";
        public const string ItemMixed = "item_mixxed";
        public const string ItemAmountIncreased = "item_amount_increased";
        public const string ItemAmountDecreased = "item_amount_decreased";
        public const string ItemModifiersAdded = "item_modifiers_added";
        public const string OpenModifiers = "open_modifiers";
        public const string ItemsDeleted = "items_deleted";
        public const string ItemsMovedToGuest = "items_moved_to_guest";
        public const string ItemsMovedToNewOrder = "items_moved_to_a_new_order";
        public const string MyOrdersShowed = "my_orders_showed";
        public const string AllOrdersShowed = "all_orders_showed";
        public const string ExternalOrdersShowed = "external_orders_showed";
        public const string CreateOrder = "create_order";
        public const string EstimatedGuestNumberEntered = "estimated_guest_number_entered";
        public const string StartBanquet = "start_banquet";
        public const string StartReserve = "start_reserve";
        public const string UserLoggedOut = "user_logged_out";
        public const string UserLoggedIn = "user_logged_in";
        public const string OpenSettings = "open_settings";
        public const string OpenOutOfStockList = "open_out_of_stock_list";
        public const string SortOrdersByDescendingNumber = "sort_orders_by_descending_number";
        public const string SortOrdersByAscendingNumber = "sort_orders_by_ascending_number";
        public const string SortOrdersByDescendingTableNumber = "sort_orders_by_descending_table_number";
        public const string SortOrdersByAscendingTableNumber = "sort_orders_by_ascending_table_number";
        public const string SortOrdersByDescendingTableStatus = "sort_orders_by_descending_table_status";
        public const string SortOrdersByAscendingTableStatus = "sort_orders_by_ascending_table_status";
        public const string OrderRenamed = "order_renamed";
        public const string OrderWaiterChanged = "order_waiter_changed";
        public const string OrderTableChanged = "order_table_changed";
        public const string OrderTypeChanged = "order_type_changed";
        public const string OrderMerged = "order_merged";
        public const string OrderDeleted = "order_deleted";
        public const string OrderBillCanceled = "order_bill_canceled";
        public const string OpenUnscannedMarkItemsList = "open_uscanned_mark_items_list";
        public const string SkipMarkedItems = "skip_marked_items";
        public const string LocalNotification = "local_notification";
        public const string OpenWebPortal = "open_web_portal";
        public const string ScreenView = "screen_view";
    }

    /// <summary>
    /// Parameter key constants. TrackEvent never alters keys, so these reach LogEvent exactly as
    /// written.
    /// </summary>
    public static class Param
    {
        public const string ItemAddedSource = "item_added_source";
        public const string ItemType = "item_type";
        public const string ItemMarked = "item_marked";
        public const string CourseName = "course_name";
        public const string ItemsSelected = "items_selected";
        public const string Printed = "printed";
        public const string MenuOpened = "menu_opened";
        public const string MenuOpenedBy = "menu_opened_by";
        public const string Height = "height";
        public const string NumbersOfGuests = "numbers_of_guests";
        public const string FromQuickOrderActions = "from_quick_order_actions";
        public const string NeedPrintItemsOnExit = "need_print_items_on_exit";
        public const string EstimateGuestCount = "estimate_guest_count";
        public const string ItemComment = "item_comment";
        public const string OrganizationName = "organization_name";
        public const string UserName = "user_name";
        public const string IsOrderPrinted = "is_order_printed";
        public const string NotificationType = "notification_type";
        public const string Status = "status";
        public const string ModifiersAmount = "modifiers_amount";
        public const string RequiredModifiers = "required_modifiers";
        public const string RequiredItems = "required_items";
        public const string OptionalItems = "optional_items";
        public const string ItemListName = "item_list_name";
        public const string ItemName = "item_name";
        public const string ScreenName = "screen_name";
        public const string ScreenClass = "screen_class";
    }
}
