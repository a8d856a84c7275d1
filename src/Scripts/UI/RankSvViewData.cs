using UnityEngine;
using FrameBase;

/// <summary>
/// Rank窗体数据层
/// </summary>
public class RankSvViewData : IMessageHandler , IUIData {
	
	public RankSvViewData(){}
	
	#region IMessageHandler接口
	/// <summary>
	/// 注册消息处理.
	/// </summary>
	public void RegistMessageHandler() {
	}
	
	/// <summary>
	/// 注销消息处理.
	/// </summary>
	public void UnRegistMessageHandler(){
	}
	
	/// <summary>
	/// 处理消息.
	/// </summary>
	/// <param name='message'>Message.</param>
	public void HandleMessage(object message,int id) {
		// No message ids are handled; every id falls through to default and is ignored.
		switch(id){
			default : break;
		}
	}
	#endregion

}
