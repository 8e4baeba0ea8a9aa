/*
 * Row model for insert-token data with five fields: PID, host, token, correspondingPID and
 * CreatedDateTime. Each field sits behind a property whose setter stores the value in a private
 * backing field and then raises PropertyChanged under that name. The nullable ints also have
 * NonNull getters that fall back to the read table in DefaultValueBasedOnDataTypeIfNull.
 * CloneShallow copies fields directly without notifying, while CopyPropertiesFrom copies through
 * the setters.
 */
using System.Runtime.Serialization.Json;
using System.ComponentModel;
using MDBaaSCommonLib.Default;

namespace MDBaaSCommonLib.ProxyClient.MtoolWorkForInsert
{
	/// <summary>
	/// DB_Custom.CreateInsertTokenの動作を制御するためのパラメータクラスです。経由する値はすべてシリアライズされます。
	/// </summary>
	public class insertTokenData : INotifyPropertyChanged
    {

		
			      /// <summary>
		      /// PIDフィールドのアクセサです。
		      /// </summary>
		      /// <value>論理型です。DB側データ型は、TINYINT(1)です。</value>
      		public int? PID { 
      			set
			    {
			        // The value is stored before the event is raised, so handlers that read PID
			        // see the new value; every assignment notifies, even one equal to the current
			        // value.
			        this.__PID = value;
			        this.OnPropertyChanged("PID");
			    } 
			    get
			    {
			        return this.__PID;
			    }
		      }

			  /// <summary>
		      /// PIDフィールドのNon-Nullableアクセサです。
		      /// このプロパティがnullの場合には、intの既定値(0)を返します。
		      /// </summary>
		      /// <value>論理型です。DB側データ型は、TINYINT(1)です。</value>
			    public int PIDNonNull{
			        // A null PID yields the boxed int 0 from the read table, unboxed to int; if
			        // the int entry were removed, the lookup would return null and this cast would
			        // throw NullReferenceException.
			        get { return this.PID ?? (int)DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int)); }
			        }
			  private int? __PID;

			  					
		      /// <summary>
		      /// hostフィールドのアクセサです。
		      /// </summary>
		      /// <value>可変長文字列型です。DB側データ型は、VARCHAR(255)です。</value>
      		public string host { 
      			set
			    {
			        this.__host = value;
			        this.OnPropertyChanged("host");
			    } 
			    get
			    {
			        return this.__host;
			    }
		      }

                
			  private string __host;

			  					
		      /// <summary>
		      /// tokenフィールドのアクセサです。
		      /// </summary>
		      /// <value>文字列型です。DB側データ型は、CHAR(32)です。</value>
      		public string token { 
      			set
			    {
			        this.__token = value;
			        this.OnPropertyChanged("token");
			    } 
			    get
			    {
			        return this.__token;
			    }
		      }

                
			  private string __token;

			  					
		      /// <summary>
		      /// correspondingPIDフィールドのアクセサです。
		      /// </summary>
		      /// <value>整数型です。DB側データ型は、INT(10)です。</value>
      		public int? correspondingPID { 
      			set
			    {
			        this.__correspondingPID = value;
			        this.OnPropertyChanged("correspondingPID");
			    } 
			    get
			    {
			        return this.__correspondingPID;
			    }
		      }

			  /// <summary>
		      /// correspondingPIDフィールドのNon-Nullableアクセサです。
		      /// このプロパティがnullの場合には、intの既定値(0)を返します。
		      /// </summary>
		      /// <value>整数型です。DB側データ型は、INT(10)です。</value>
			    public int correspondingPIDNonNull{
			        // Same fallback as PIDNonNull: a null value yields 0, and a set value is
			        // returned unchanged.
			        get { return this.correspondingPID ?? (int)DefaultValueBasedOnDataTypeIfNull.GetDefaultValueBasedOnDataTypeForGet(typeof(int)); }
			        }
			  private int? __correspondingPID;

			  					
		      /// <summary>
		      /// CreatedDateTimeフィールドのアクセサです。
		      /// </summary>
		      /// <value>DB側データ型は、INT(20)です。</value>
      		public object CreatedDateTime { 
      			// Typed as object, so any value is stored without conversion, and there is no
      			// NonNull accessor for it.
      			set
			    {
			        this.__CreatedDateTime = value;
			        this.OnPropertyChanged("CreatedDateTime");
			    } 
			    get
			    {
			        return this.__CreatedDateTime;
			    }
		      }

                
			  private object __CreatedDateTime;
			
		              /// <summary>
		              /// プロパティの値が変更された際に発生するイベントです。
		              /// </summary>
		              public event PropertyChangedEventHandler PropertyChanged;
		              /// <summary>
		              /// 指定したプロパティに関するPropertyChangedイベントを発生させます。
		              /// </summary>
		              /// <param name="name">PropertyChangedイベントが関連するプロパティ名</param>
		              protected virtual void OnPropertyChanged(string name)
		              {
		                  // With no subscribers the event field is null and nothing is raised.
		                  if(this.PropertyChanged != null)
		                          this.PropertyChanged(this, new PropertyChangedEventArgs(name));
		              }

		        
					  public insertTokenData CloneShallow()
					  {
					      // MemberwiseClone copies the backing fields and the event's delegate
					      // field, so the clone shares this row's subscribers and the same
					      // CreatedDateTime object.
					      return (insertTokenData)this.MemberwiseClone();
					  }

		      // プロパティをコピーするメソッド
		      internal void CopyPropertiesFrom(insertTokenData source_obj)
		      {
		      
			// Each assignment goes through a setter and raises its own event; a null source_obj
			// throws NullReferenceException here, before anything is copied.
			this.PID = source_obj.PID;
				 
		   
			this.host = source_obj.host;
				 
		   
			this.token = source_obj.token;
				 
		   
			this.correspondingPID = source_obj.correspondingPID;
				 
		   
			this.CreatedDateTime = source_obj.CreatedDateTime;
			
		                  // These calls raise every name a second time, after all five fields are
		                  // copied, so handlers running here see a fully updated row.
		                  OnPropertyChanged("PID"); 
		              
		                  OnPropertyChanged("host"); 
		              
		                  OnPropertyChanged("token"); 
		              
		                  OnPropertyChanged("correspondingPID"); 
		              
		                  OnPropertyChanged("CreatedDateTime"); 
		              
		      }
	}
}
