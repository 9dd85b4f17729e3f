using System;

namespace TelteVel.DAL.SQL
{
    /// <summary>
    /// 标记模型类的主键属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    sealed internal class Attr_pk : Attribute
    {
    }
}
