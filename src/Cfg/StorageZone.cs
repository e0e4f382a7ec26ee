namespace BRAVANIA.Core.Cfg
{
    /// <summary>
    /// 存储分区。按业务属性区分写入型数据的落盘目录，将高频/大体积/状态型写入与只读配置目录解耦。
    /// </summary>
    public enum StorageZone
    {
        /// <summary>业务/运行数据（默认分区，高频写小文件）</summary>
        Data,
        /// <summary>运行态持久化快照（崩溃恢复/重启续用，写较频繁）</summary>
        State,
        /// <summary>历史数据（大体积只追加，宜独立/大容量盘）</summary>
        History,
        /// <summary>日志类（原在 Data 下 Logs，崩溃窗口最频繁，宜换盘）</summary>
        Logs,
        /// <summary>备份类（按周期全量复制，写入集中）</summary>
        Backup
    }
}
