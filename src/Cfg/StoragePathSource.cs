using System;

namespace BRAVANIA.Core.Cfg
{
    /// <summary>
    /// 各目录锚点的实际解析来源，用于自检与诊断输出（回答"锚点从哪来、是否生效"）。
    /// </summary>
    public enum StoragePathSource
    {
        /// <summary>取自 cfg 的配置项（路径或驱动盘）</summary>
        Configured = 0,
        /// <summary>取自环境变量 <see cref="CfgPaths.RootEnvVar"/></summary>
        Environment = 1,
        /// <summary>由驱动盘 + 基础项拼出锚点</summary>
        DefaultDrive = 3,
        /// <summary>回退到 BaseDirectory</summary>
        Fallback = 4
    }
}
