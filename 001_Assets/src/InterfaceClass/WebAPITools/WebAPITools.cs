using System;
using ImageAdapt;
using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography;
namespace InterfaceClass.WebAPITools
{
    /// <summary>
    /// 服务器上的新版本信息数据模型(对应‘更新新版本’界面中的数据)
    /// </summary>
    public class NewVersionInfo
    {
        /// <summary>
        /// 新版本
        /// </summary>
        public string newVersion;
        /// <summary>
        /// 更新更新到最新版的子版的价钱
        /// </summary>
        public int singlePrice;
        /// <summary>
        /// 更新到最新版的性价比版(通常是子版的两倍价格，或正好是升级到最新版的两个子版相加的价格)
        /// </summary>
        public int fullPrice;
        /// <summary>
        /// 新版本发行说明
        /// </summary>
        public string content;
        /// <summary>
        /// 新版本的二进制文件的网址
        /// </summary>
        public string updateUrl;
    }

    /// <summary>
    /// 服务器上的普通更新文件数据模型(如果触发版本更新，更新的补丁程序放在这个目录)
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// 更新的描述
        /// </summary>
        public string content;
    }

    /// <summary>
    /// 当访问服务器时返回的请求错误结果值
    /// <para>服务器端对于错误的抛出可以是>200的各种Htpp错误状态码</para>
    /// <para>如果符合格式要求的,将两种错误全部集成到了这里的一个类中显示(code存储HttpCode,msg存储API指定信息)</para>
    /// </summary>
    public class ResponseBodyWhenError
    {
        /// <summary>
        /// API错误状态码
        /// </summary>
        public string code;
        /// <summary>
        /// 一般情况下代表的是API指定信息
        /// </summary>
        public string msg;
    }

    public class UserInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId;
        /// <summary>
        /// 用户名
        /// </summary>
        public string userName;
        /// <summary>
        /// 短手机号(11位)
        /// </summary>
        public string shortPhone;
        /// <summary>
        /// 账户是否被暂停使用(说账户异常)
        /// </summary>
        public bool isBan;
    }

    /// <summary>
    /// 客户端购买的一个产品
    /// </summary>
    [Serializable]
    public class PurchasedProduct
    {
        /// <summary>
        /// 服务器端定义产品ID
        /// </summary>
        public int productId;
        /// <summary>
        /// 服务器端定义产品代号
        /// </summary>
        public string productCode;
        /// <summary>
        /// 服务器端定义产品名称
        /// </summary>
        public string productName;
    }

    /// <summary>
    /// 购买的各种产品数据模型
    /// </summary>
    public class PurchasedProductsInfo
    {
        /// <summary>
        /// 一个客户端实例中已购买的所有产品
        /// </summary>
        [SerializeField]
        public PurchasedProduct[] products;

        /// <summary>
        /// 实例化的构造函数
        /// </summary>
        public PurchasedProductsInfo()
        {
            // An empty array rather than null, so a client with no purchases can be iterated
            // without a null check.
            products = new PurchasedProduct[]{};
        }
    }

    /// <summary>
    /// 后台用于请求支付而创建的订单行
    /// </summary>
    public class OrderInfoFromServer
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime createTime;
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public int payType;
        /// <summary>
        /// Set only through the constructor here. There it takes the value documented as the order
        /// serial number.
        /// </summary>
        public string content;

        /// <summary>
        /// 构造函数(用于下载订单执行支付操作)
        /// </summary>
        /// <param name="payType">支付方式ID</param>
        /// <param name="content">订单流水号</param>
        public OrderInfoFromServer(int payType,string content)
        {
            this.payType = payType;
            this.content = content;
            // Local machine time at construction, with DateTimeKind.Local, not a server timestamp.
            this.createTime = DateTime.Now;
        }
    }
}
