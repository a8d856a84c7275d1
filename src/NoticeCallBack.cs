// Called by NoticeProxy when a button of the notice is pressed, with the data given to InitNotice.
public delegate void NoticeCallBack(object data);
