/*
 * Resolves the config root and the data-root partitions (data, state, history, logs and backup).
 * Each path method takes its trailing segments as a params array.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IStoragePathService
{
    string GetCfgRootPath();
    string GetJsonFilePath(params string[] segments);
    string GetDirectoryPath(params string[] segments);

    // 框架扩展：写入型数据的统一目录入口，按业务属性分区（不影响既有 Cfg 配置路径）
    string GetDataRootPath();
    string GetDataPath(params string[] segments);
    string GetStatePath(params string[] segments);
    string GetHistoryPath(params string[] segments);
    string GetLogsPath(params string[] segments);
    string GetBackupPath(params string[] segments);
}
