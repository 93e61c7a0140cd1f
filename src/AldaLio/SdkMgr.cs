/*
 * Declares the login kinds, each stored as one byte, and the delegate types for login, logout,
 * payment, sharing and account-binding callbacks; every callback takes a single string.
 */
using UnityEngine;



namespace AldaLio
{
    //登陆类型
    public enum eLoginType : byte
    {
        /// <summary>
        /// Zero, so an unset eLoginType field reads as None.
        /// </summary>
        None = 0,    //没有
        FaceBook = 1,//FB登陆
        Googel = 2,  //谷歌登陆
    }

    //登陆回调
    public delegate void LoginCallBack(string userId);

    //登出回调
    public delegate void LoginOutCallBack(string strSession);

    //支付回调
    public delegate void PayCallBack(string strSession);

    //完成支付订单 
    public delegate void CompletePayOder(string strSession);

    //FaceBook分享
    public delegate void FaceBookShareCallBack(string strSession);
    
    //谷歌分享
    public delegate void GoogelShareCallBack(string strSession);


    /// <summary>
    /// Same string signature as FaceBookShareCallBack.
    /// </summary>
    public delegate void ScreenFaceBookShareCallBack(string strSession);

    //绑定账号
    public delegate void BindAccountCallBack(string strSession);

    //支付连接失败
    public delegate void PayDisconnectCallBack(string StoreId);

    //支付成功
    public delegate void PaySuccess(string state);
}
