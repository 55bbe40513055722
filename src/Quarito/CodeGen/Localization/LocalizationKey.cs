/*
 * Groups string constants into nested classes, one per table, where each constant's value is
 * spelled exactly like its own identifier, so callers can name an entry at compile time instead of
 * typing a literal. Because the members are const, their values are inlined into calling code at
 * compile time, so changing a value means recompiling every caller. No state is shared and no call
 * order is needed.
 */
namespace Quarito.CodeGen.Localization
{
    /// <summary>
    /// The outer class has only a parameterless constructor and no instance members, so an instance
    /// carries no data; the keys are reached through the nested classes.
    /// </summary>
    public sealed class LocalizationKey
    {
        public LocalizationKey()
        {
        }
        /// <summary>
        /// The identifier and the string value must be kept identical; if you rename one without
        /// the other, lookups by this value no longer match the name shown in code.
        /// </summary>
        public sealed class buttons_table
        {
            public const string yes_button = "yes_button";
            public const string no_button = "no_button";
            public const string confirm_button = "confirm_button";
            public const string play_button = "play_button";
            public const string profile_button = "profile_button";
            public const string daily_login_button = "daily_login_button";
        }
        
        /// <summary>
        /// This table has no members, so it gives callers no keys to reference.
        /// </summary>
        public sealed class default_string_table_collection
        {
        }
        
        public sealed class dialog_table
        {
            public const string welcome = "welcome";
            public const string hello = "hello";
        }
        
        public sealed class greenlight_redlight_ingame_table
        {
            public const string glrl_map_name = "glrl_map_name";
            public const string glrl_map_desc = "glrl_map_desc";
        }
        
        public sealed class hot_potato_ingame_table
        {
            public const string bomb_explore_notify = "bomb_explore_notify";
            public const string hot_potato_map_name = "hot_potato_map_name";
            public const string hot_potato_desc = "hot_potato_desc";
        }
        
        public sealed class ingame_common_table
        {
            public const string title_ingame_goal = "title_ingame_goal";
            public const string title_ingame_eliminated = "title_ingame_eliminated";
        }
        
        /// <summary>
        /// Each table is its own class, so the same key name could appear in two tables without
        /// clashing; this one holds ten keys.
        /// </summary>
        public sealed class login_feature_table
        {
            public const string play_as_guest_button = "play_as_guest_button";
            public const string login_button = "login_button";
            public const string create_account_button = "create_account_button";
            public const string login_title = "login_title";
            public const string enter_email_info = "enter_email_info";
            public const string enter_code_info = "enter_code_info";
            public const string send_code_info = "send_code_info";
            public const string resend_code_info = "resend_code_info";
            public const string processing_info = "processing_info";
            public const string play_as_guest_warning = "play_as_guest_warning";
        }
        
        public sealed class obstacle_racing_ingame_table
        {
            public const string toy_story_map_name = "toy_story_map_name";
            public const string obstacle_racing_objective = "obstacle_racing_objective";
        }
        
        public sealed class capture_the_flag_ingame_table
        {
            public const string ctf_map_name = "ctf_map_name";
            public const string ctf_map_desc = "ctf_map_desc";
        }
    }
}
