using System;

/// <summary>通知事業可能な変数</summary>
/// <typeparam name="T">データ型</typeparam>
/// <description> 参考SAMPLE
/// <pre>
/// void Main()
/// {
///		// インスタンス生成
/// 	var notObj = new NotificationObject/int>();
/// 	// コールバック定義
/// 	notObj.action += OnAction;
/// 	// 値代入テスト
/// 	notObj.Value = 2;
/// 	notObj.Value = 3;
/// 	notObj.Value = 3;
/// 	notObj.Value = 4;
// 
///		// Result
///		//Notice 2
///		//Notice 3
///		//Notice 4
/// }
/// 
/// void OnAction(int t)
/// {
///		// メソッドネームの確認に
///		MethodBase method = MethodInfo.GetCurrentMethod();
///		Console.WriteLine("Notice " + t);
/// }
/// </pre>
/// </description>
public class NotificationObject<T> : IDisposable where T : IComparable
{
    public delegate void NotificationAction(T t);

    public event NotificationAction action;
    
    T data;

	/// <summary>
	/// Construction sets through Value, but no handler can be attached yet, so it never notifies.
	/// </summary>
	public NotificationObject(T t){
		Value = t;
	}

	public NotificationObject()
	{
	}
    
    /// <summary>管理変数。値の変更を通知する</summary>
    public T Value
    {
        get { return data; }

        set
        {
            // Notifies only on a change: null to non-null counts, an equal CompareTo does not, so
            // assigning 3 twice fires once.
            if (data == null ? value != null : data.CompareTo(value) != 0)
            {
                data = value;
                Notice();
            }
        }
    }
    
    /// <summary>
    /// 通知実行
    /// </summary>
    void Notice()
    {
        if ( action != null )
        {
            action(data);
        }
    }
    
    /// <summary>
    /// 通知解除
    /// </summary>
    public void Dispose()
    {
        // Drops all handlers, so no notice is sent until new ones are added; the finalizer calls
        // this too.
        action = null;
    }

    ~NotificationObject()
    {
        Dispose();
    }
}
