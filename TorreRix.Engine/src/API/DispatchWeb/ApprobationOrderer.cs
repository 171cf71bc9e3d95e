namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// 审批人
    /// </summary>
    public class ApprobationOrderer
    {
        /// <summary>
        /// 获取或设置审批人类型
        /// </summary>
        public TypeApprobationOrderer Type { get; set; }
        /// <summary>
        /// 获取或设置审批人姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 获取或设置审批人登录账号
        /// </summary>
        public string Code { get; set; }
    }
}
