/*
 * Downloads one URL either to a file or, when the load path is empty, into a byte array, using
 * HttpWebRequest with chained asynchronous response and 1024-byte read callbacks. The callbacks
 * only advance the byte counters and set downState. The owner must call Update each frame; it
 * delivers _CallBack when the state is FINISHED and, after a failure, shows a retry notice. Any
 * exception closes the file, aborts the request and restarts through TryRepeat, counting attempts
 * per URL in a static table shared by all instances. While a URL is in that table, a file download
 * resumes from the length already on disk.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace FrameBase
{
    public class DownLoad
    {
        /// <summary>
        /// Retry counts per URL, shared by every DownLoad instance; the presence of a key also
        /// switches DownLoadAsync into resume mode for file downloads.
        /// </summary>
        private static  Dictionary<string, int> TryNumDic = new Dictionary<string, int>();
        private const int MaxTryTime = 3;

        /// <summary>
        /// Includes the bytes already on disk when resuming, so it runs from StartPos up to
        /// _AllCount.
        /// </summary>
        public long _LoadCount;//已经下载了的大小
        public DownLoadOver _CallBack;//回调函数
        private string _ErrorMsg = string.Empty;
        public long _AllCount;   //获取所下载文件的总大小
        private string _URL; //下载路径
        private string _LoadPath;//下载完成后文件存储路径
        private int _Index;//下载Index
        private int _Size;//文件总大小

        /// <summary>
        /// Seconds to wait in FAILED before Update shows the retry notice; it is reset to 1.5 on
        /// each failure.
        /// </summary>
        private float _Time = 1.5f;

        private FileStream fileStream = null;
        /// <summary>
        /// Starts as DOWNLOADING, the enum's zero value; both network callbacks return early once
        /// it is FAILED.
        /// </summary>
        private DownloadState downState;
        private int _LoadIndex = 0; //第几次加载
        /// <summary>
        /// Byte offset the request resumes from; it is nonzero only for a file download retried
        /// while its URL is in TryNumDic.
        /// </summary>
        private long StartPos = 0;

        /// <summary>
        /// Receives the body in memory mode, sized from the response length.
        /// </summary>
        private byte[] _TxtBytes = null;
        public enum DownloadState
        {
            DOWNLOADING,
            FINISHED,
            FAILED,
            WAITING
        }

        public delegate void DownLoadOver(string str);

        public const int BUFFER_SIZE = 1024;//缓存的字节数  

        //网络请求状态  
        public class RequestState
        {
            public byte[] BufferRead;//存储数据的字节数组  
            public HttpWebRequest request;//向服务器端发出的请求  
            public HttpWebResponse response;//服务器端的响应  
            public Stream responseStream;//读取response服务器端返回来的数据流  
        }

        /// <summary>
        /// 下载接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="loadpath">为""时表示读取文本文件</param>
        /// <param name="index"></param>
        /// <param name="size"></param>
        /// <param name="callback"></param>
        public void StartDownLoad(string url, string loadpath, int index, int size, DownLoadOver callback)
        {
            // Stores the arguments so TryRepeat can restart with the same URL, path, index and
            // size, then resets the counters.
            fileStream = null;
            _TxtBytes = null;
            _CallBack = callback;    //回调函数
            _URL = url;
            _LoadPath = loadpath;
            _Index = index;
            _Size = size;
            _LoadCount = 0;
            _AllCount = 0;
            _LoadIndex = 0;
            StartPos = 0;
             _ErrorMsg = string.Empty;
            //下载文件地址
            DownLoadAsync(url, loadpath,index,size);
        }

        private void TryRepeat()
        {
            // Same reset as StartDownLoad but reuses the stored arguments; because the URL is
            // already in TryNumDic, a file download resumes from the partial file.
            fileStream = null;
            _TxtBytes = null;
            _LoadCount = 0;
            _AllCount = 0;
            _LoadIndex = 0;
            StartPos = 0;
            _ErrorMsg = string.Empty;
            DownLoadAsync(_URL, _LoadPath, _Index, _Size);
        }

        /// <summary>
        /// 下载文件   这种方式下载比较慢 文件也比较小
        /// </summary>
        /// <param name="url"></param>
        /// <param name="loadpath"></param>
        /// <returns></returns>
        IEnumerator DownLoadFile(string url, string loadpath)
        {
            // Coroutine variant: it blocks on GetResponse, then reads up to 20 KB per resumed step
            // into the file until ContentLength bytes have arrived, and calls _CallBack directly.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.UseDefaultCredentials = false;
            request.Proxy = null;
            request.Method = "GET";
            HttpWebResponse hw = (HttpWebResponse)request.GetResponse();
            Stream stream = hw.GetResponseStream();
            FileStream fileStream = new FileStream(loadpath, FileMode.OpenOrCreate,FileAccess.Write);
            long length = _AllCount = hw.ContentLength;
            _LoadCount = 0;
            while (_LoadCount < length)
            {
                byte[] buffer = new byte[1024*20];
                int curread = stream.Read(buffer, 0, buffer.Length);
                _LoadCount += curread;
                fileStream.Write(buffer, 0, curread);
                yield return false;
            }
            hw.Close();
            stream.Close();
            fileStream.Close();
            fileStream.Dispose();
            _CallBack(null);
        }

        private void DownLoadAsync(string url, string loadpath, int index, long size)
        {
            IAsyncResult result = null;
            try
            {
                // Resume branch, taken only for file downloads whose URL already has a retry
                // count.
                if (loadpath.Length > 0 && (TryNumDic.ContainsKey(url)))
                {
                    if (File.Exists(loadpath))
                    {
                        // OpenWrite keeps the existing bytes, and their count becomes the resume
                        // offset.
                        fileStream = File.OpenWrite(loadpath);
                         StartPos = fileStream.Length;
                         fileStream.Seek(StartPos, System.IO.SeekOrigin.Current);
                    }
                    else
                    {
                        string dir = Path.GetDirectoryName(loadpath);  
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        // No partial file exists, so the directory is created if missing and the
                        // download starts from offset 0.
                        fileStream = new FileStream(loadpath, FileMode.Create, FileAccess.Write);
                         StartPos = 0;
                    }

                    // A size of 0 means unknown, so the remote length is fetched; if that also
                    // fails it stays 0 and the completeness check below is skipped.
                    if (size == 0)  //已经存储的下载文件大小  
                    {
                        size = GetFileContentLength(url);//网络上资源文件总大小  
                    }
                    // Here the file on disk already has the full size, for example size 4000 with
                    // 4000 bytes on disk, so the callback fires without a request and the retry
                    // entry is dropped.
                    if (size != 0 && size == StartPos)
                    {
                        TryNumDic.Remove(url);
                        _CallBack(null);
                        fileStream.Close();
                        return;
                    }
                }
                else if (loadpath.Length > 0)
                {

                    // First attempt for a file: FileMode.Create truncates any existing file, so
                    // earlier partial data is discarded.
                    fileStream = new FileStream(loadpath, FileMode.Create, FileAccess.Write);
                    StartPos = 0;
                }

                HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(url);
                Myrq.UseDefaultCredentials = false;
                Myrq.Proxy = null;
                Myrq.Method = "GET";
                if (StartPos > 0)
                {
                    // Asks the server for bytes from StartPos onward; for example, 1000 bytes on
                    // disk gives a range starting at 1000.
                    Myrq.AddRange((int)StartPos); //  设置Range值
                }
                
                // Counting starts at the resume offset so progress covers the whole file.
                _LoadCount = StartPos;
                _LoadIndex = index;
                //先发起Web请求  
                RequestState requestState = new RequestState();
                requestState.BufferRead = new byte[BUFFER_SIZE];//存储缓存数据  
                requestState.request = Myrq;//初始化请求对象  
                // The RequestState passed here comes back as AsyncState in every later callback,
                // and StopDownload also reads it from there.
                result = Myrq.BeginGetResponse(new AsyncCallback(ResponeCallback), requestState);//发送请求,获取服务器端的响应请求   
            }
            catch (System.Exception e)
            {
                // Retry accounting, repeated in all three handlers: the first exception adds the
                // URL with 1, later ones increment it, and the attempt fails only when the stored
                // count is already above 3. Traced: counts go 1, 2, 3, 4 across four retries, and
                // the fifth consecutive exception sets FAILED.
                if (TryNumDic.ContainsKey(url))
                {
                    if ((TryNumDic[url]) > MaxTryTime)
                    {
                        TryNumDic.Remove(url);
                        _ErrorMsg = "Begin Create Exception!";
                        _ErrorMsg += string.Format("Message:{0}", e.Message);
                        downState = DownloadState.FAILED;
                        _Time = 1.5f;
                        StopDownload(result);
                        return;
                    }
                    TryNumDic[url]++;
                }
                else
                {
                    TryNumDic.Add(url, 1);
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                // result is null when the exception came before BeginGetResponse returned, so
                // StopDownload then only closes the file.
                StopDownload(result);
                TryRepeat();
            }

        }

        /// <summary>
        /// 回调函数  
        /// </summary>
        /// <param name="result">服务器端回应结果集</param>
        private void ResponeCallback(IAsyncResult result)
        {
            try
            {
                // A late callback arriving after FAILED does nothing.
                if (downState == DownloadState.FAILED)
                {
                    return;
                }
                RequestState myRequestState = (RequestState)result.AsyncState;//获取对像实例信息  
                HttpWebRequest myHttpWebRequest = myRequestState.request;


                myRequestState.response = (HttpWebResponse)myHttpWebRequest.EndGetResponse(result);//EndGetResponse 方法返回一个 WebResponse 对象
                Stream responseStream = myRequestState.response.GetResponseStream();//返还流  
                myRequestState.responseStream = responseStream;

                // ContentLength of a ranged response covers only the remaining bytes, so the
                // resume offset is added back: 3000 remaining plus 1000 on disk gives 4000.
                _AllCount = myRequestState.response.ContentLength + StartPos; //获取加上头文件后的总大小

                if (_LoadPath.Length == 0)
                {
                    // Memory mode never resumes, since StartPos is only set for file paths, so the
                    // array holds the whole body.
                    _TxtBytes = new byte[_AllCount];
                    Debug.Log(_TxtBytes.Length);
                }

                //开始读取数据  
                IAsyncResult iAsyncResult = responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallback), myRequestState);
            }
            catch (System.Exception e)
            {
                if (TryNumDic.ContainsKey(_URL))
                {
                    if ((TryNumDic[_URL]) > MaxTryTime)
                    {
                        TryNumDic.Remove(_URL);
                        _ErrorMsg = "ResponseCallback exception!\n";
                        _ErrorMsg += string.Format("Message:{0}", e.Message);
                        downState = DownloadState.FAILED;
                        _Time = 1.5f;
                        StopDownload(result);
                        return;
                    }
                    TryNumDic[_URL]++;
                }
                else
                {
                    TryNumDic.Add(_URL, 1);
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                StopDownload(result);
                TryRepeat();
            }
        }
        /// <summary>
        /// 获取下载状态
        /// </summary>
        /// <returns></returns>
        public DownloadState GetState()
        {
            return downState;
        }

        /// <summary>
        /// 读取回调  
        /// </summary>
        /// <param name="result"></param>
        private void ReadCallback(IAsyncResult result)
        {
            try
            {
                if (downState == DownloadState.FAILED)
                {
                    return;
                }
                RequestState myRequestState = (RequestState)result.AsyncState;
                Stream responseStream = myRequestState.responseStream;
                int read = responseStream.EndRead(result);
                if (read > 0)
                {
                    if (_LoadPath.Length > 0)
                    {
                        fileStream.Write(myRequestState.BufferRead, 0, read);
                        fileStream.Flush();
                    }
                    else
                    {
                        // Each chunk lands at the running byte count, so chunks are laid out in
                        // arrival order.
                        System.Array.Copy(myRequestState.BufferRead, 0, _TxtBytes, _LoadCount, read);
                    }
                    //已读取长度  
                    _LoadCount += read;
                    //开始读取
                    IAsyncResult iAsyncResult = responseStream.BeginRead(myRequestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallback), myRequestState);
                }
                else
                {
                    // A read of 0 bytes marks the end of the stream: streams are closed, the retry
                    // entry is removed and FINISHED is set for Update to report.
                    responseStream.Close();
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    if (TryNumDic.ContainsKey(_URL))
                    {
                        TryNumDic.Remove(_URL);
                    }
                    downState = DownloadState.FINISHED;
                }
            }
            catch (System.Exception e)
            {
                if (TryNumDic.ContainsKey(_URL))
                {
                    if ((TryNumDic[_URL]) > MaxTryTime)
                    {
                        TryNumDic.Remove(_URL);
                        _ErrorMsg = "ResponseCallback exception!\n";
                        _ErrorMsg += string.Format("Message:{0}", e.Message);
                        downState = DownloadState.FAILED;
                        _Time = 1.5f;
                        StopDownload(result);
                        return;
                    }
                    TryNumDic[_URL]++;
                }
                else
                {
                    TryNumDic.Add(_URL, 1);
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                StopDownload(result);
                TryRepeat();
            }
        }

        /// <summary>
        /// 运行状态下调用
        /// </summary>
        public void Update()
        {
            // Called each frame by the owner; on FINISHED it moves to WAITING first so the
            // callback fires once.
            if (downState == DownloadState.FINISHED)
            {
                if (TryNumDic.ContainsKey(_URL))
                {
                    TryNumDic.Remove(_URL);
                }
                downState = DownloadState.WAITING;
                if (_LoadPath.Length > 0)
                {
                    _CallBack(null);
                }
                else
                {
                    // Memory mode delivers the body decoded as ASCII; file mode passes null.
                    string str = Encoding.ASCII.GetString(_TxtBytes);
                    Debug.Log(str);
                    _CallBack(str);
                }
            }
            else if (downState == DownloadState.FAILED)
            {
                // After 1.5 seconds in FAILED, the state returns to DOWNLOADING so the notice is
                // shown once, and the player is offered a retry.
                _Time -= Time.deltaTime;
                if (_Time <= 0)
                {
                    downState = DownloadState.DOWNLOADING;
                    SingletonExtendMono<UIManager>.Instance.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, OnLoad);
                }
            }
        }

        private void OnLoad(UIInfo info)
        {
            NoticeProxy proxy = info.m_ViewBaseProxy as NoticeProxy;
            // Picks the message by reachability: no network at all versus a failed update.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                proxy.InitNotice("更新错误提示", "当前网络不可用", OnClick, "重试", "取消", null, OnClickBack);
            }
            else
            {
                proxy.InitNotice("更新错误提示", "更新失败", OnClick, "重试", "取消", null, OnClickBack);
            }
        }

        private void OnClick(object obj)
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
            // Setting the count to 0 instead of removing the key keeps resume mode, so the retry
            // continues from the partial file and again allows four retries before failing.
            TryNumDic[_URL] = 0;
            downState = DownloadState.DOWNLOADING;
            TryRepeat();
        }

        private void OnClickBack(object obj)
        {

        }

        /// <summary>
        /// 停止下载
        /// </summary>
        private void StopDownload(IAsyncResult result)
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
            if (result == null)
            {
                return;
            }
            // Works for both the response and the read callbacks because each was started with the
            // same RequestState as its state object.
            RequestState myRequestState = (RequestState)result.AsyncState;
            myRequestState.request.Abort();
        }

        /// <summary>
        /// 获取网络文件大小
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static long GetFileContentLength(string url)
        {
            HttpWebRequest hrq = null;
            try
            {
                // Blocking request whose response is read only for ContentLength; the request is
                // aborted right after, and any exception yields 0.
                hrq = (HttpWebRequest)HttpWebRequest.Create(url);
                WebResponse response = hrq.GetResponse();
                hrq.Abort();
                return response.ContentLength;
            }
            catch (System.Exception)
            {
                if (hrq != null)
                {
                    hrq.Abort();
                }
                return 0;
            }
        }
    }
}
