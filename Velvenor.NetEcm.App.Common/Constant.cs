/*
 * Shared string constants for execution-time tokens and a configuration key.
 */
namespace Velvenor.NetEcm.App.Common
{
    public static class Constant
    {
        public const string ExecutionTimeCopy = "COPY";
        public const string ExecutionTimeRegistration = "REGISTRATION";
        public const string ExecutionTimeAddCollection = "ADDCOLLECTION";
        public const string ExecutionTimeFolderCreated = "FOLDERCREATED";

        /// <summary>
        /// Matches the four tokens above case-insensitively, so a new token must be added to this
        /// alternation too.
        /// </summary>
        public const string ExecutionTimeRegex = @"(?i)(COPY|REGISTRATION|ADDCOLLECTION|FOLDERCREATED)(?-i)";

        public const string InfoConfigName = "CFG_INFOCONFIGNAME";
    }
}
