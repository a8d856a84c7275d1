using FrameBase;

/// <summary>
/// 界面数据类
/// <summary> 
public class MakeRuneViewData : IMessageHandler, IUIData
{ 
     /// <summary>
     /// 构造函数
     /// </summary>
     public MakeRuneViewData() 
     {
     }
     /// <summary>
     /// 注册界面关心的消息类型
     /// </summary>
     public void RegistMessageHandler()
     {
     }
     /// <summary>
     /// 注销界面关心的消息类型
     /// </summary>
     public void UnRegistMessageHandler()
     {
     }
     /// <summary>
     /// 处理接受到关心的消息
     /// </summary>
     public void HandleMessage(object message,int id)
     {
     }

}
