/*
 * Shows each registered stamp of MainForm as a selectable thumbnail in a grid and lets a thumbnail
 * be dragged out as an enhanced metafile. RefreshCanvas creates one draw element per stamp and
 * tags it with that stamp. rebuildDrawItems then places the elements in rows by setting each
 * element's matrix, and it runs again on every resize; adjustScrollMinSize sets the vertical
 * scroll range from the row count. With IsPanelized set, at most three thumbnails appear in a
 * single row of three and the background grid is not drawn.
 */
using VelteTia = DalvaNo.VelteTia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace EntrustStamp
{
	public class RegisterdStampsCanvas : VelteTia.COGeneralCanvas
	{
		[Category( "RegisterdStampsCanvas" )]
		[Description( "左マージン幅" )]
		public int LeftMargin{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "右マージン幅" )]
		public int RightMargin{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "上マージン幅" )]
		public int TopMargin{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "下マージン幅" )]
		public int BottomMargin{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "要素幅" )]
		public int ElementWidth{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "要素間の幅" )]
		public int ElementInterval{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "サムネイルの囲い枠線の色" )]
		public Color ThumbnailFrameColor{ get; set; }

		[Category( "RegisterdStampsCanvas" )]
		[Description( "選択サムネイルの囲い枠線の色" )]
		public Color SelectedThumbnailFrameColor{ get; set; }

		/// <summary>
		/// When true, the layout is fixed at three columns and one row, RefreshCanvas stops after
		/// three stamps, and the grid lines are skipped.
		/// </summary>
		[Category( "RegisterdStampsCanvas" )]
		public bool IsPanelized{ get; set; }


		public RegisterdStampsCanvas() : base()
		{
			// The only drawing tool, so it is also the current one; it selects on mouse up and
			// starts drag-and-drop for the element being dragged.
			VelteTia.CODrawToolSelect drawToolSelect = new VelteTia.CODrawToolSelect();
			drawToolSelect.IsMouseUpSelect		= true;
			drawToolSelect.IsDragDropDrawItem	= true;
			drawTools.Add( drawToolSelect );
			currentDrawTool = drawToolSelect;

			// 画像ドロップ時にTemp（/Temp）フォルダにファイルを作成、
			// 参照を渡してドロップ先でファイル作成の処理が入る
			drawToolSelect.DragDropAction = ( drawElement )=>
			{
				// Elements without a StampEntityBase tag cannot be dragged out.
				StampEntityBase se = drawElement.Tag as StampEntityBase;
				if( se == null )	return;

				// A screen device context serves as the reference device for the metafile's
				// resolution.
				using( Graphics graphics = Graphics.FromHwnd(IntPtr.Zero) )
				{
					IntPtr hd = graphics.GetHdc();
					string emfFilePath = Path.Combine( MainForm.TEMP_FOLDER_PATH , Path.GetRandomFileName() ) + ".emf";
					using( Metafile metafile = new Metafile( emfFilePath , hd ) ){
						using( Graphics grfxMeta = Graphics.FromImage(metafile) ){

							// 拡大して貼り付けるのでmmに換算
							Matrix matBase = new Matrix();
							// 3.7795277 is 96/25.4, pixels per millimetre at 96 DPI. For example,
							// PasteEdge 42 and PreviewFrameWidth 100 give an x scale of about
							// 1.587.
							matBase.Scale( 3.7795277f * se.PasteEdge / EasyMakeForm.PreviewFrameWidth , 3.7795277f * se.PasteEdge / EasyMakeForm.PreviewFrameHeight );
							grfxMeta.Transform = matBase;
							grfxMeta.SmoothingMode = SmoothingMode.AntiAlias;

							// Uses the form's random-paste setting here, while thumbnails are
							// always built without it.
							MainForm.Form.BuildDrawElement( se , MainForm.Form.IsRandomPaste ).ForEach(
								( de )=>
								{
									de.Paint( grfxMeta );
								}
							);
						}
					}

					// The drop carries the file path, an empty text and a bitmap read from the
					// same file, so a target can take whichever format it accepts.
					string[] fdstr = new string[]{ emfFilePath };
					DataObject data = new DataObject( DataFormats.FileDrop , fdstr );
					data.SetData( DataFormats.Text , "" );							// メタファイルパラメータから取ってる分が MeisaiTextProcess で空文字処理に引っかかるため
					// The metafile has already been closed by its using block, so the file can be
					// reopened for reading.
					using( FileStream fs = new FileStream(emfFilePath,FileMode.Open,FileAccess.Read) ){
						data.SetData( DataFormats.Bitmap , Bitmap.FromStream(fs) );
					}
					Parent.DoDragDrop( data , DragDropEffects.All );
				}
			};

			// サイズが変更される度にCanvasに配置するElementのレイアウトを再生成
			SizeChanged += ( o , e )=>
			{
				// The column count depends on ClientSize.Width, so cell positions must be
				// recomputed whenever the size changes.
				rebuildDrawItems();
				adjustScrollMinSize();
			};

			// パネル表示でない場合は背景にグリッド線を描画
			Paint += ( o , e )=>
			{
				if( IsPanelized )	return;

				Graphics grfx = e.Graphics;

				Pen pen = new Pen( new SolidBrush(MainForm.REGIST_CANVAS_GRID_LINE_COLOR) );
				// Grid lines are drawn every 20 pixels in client coordinates, starting at 0.
				for( int x=0 ; x < ClientSize.Width ; x+=20 ){
					grfx.DrawLine( pen , x , 0 , x , ClientSize.Height );
				}
				for( int y=0 ; y < ClientSize.Height ; y+=20 ){
					grfx.DrawLine( pen , 0 , y , ClientSize.Width , y );
				}
			};
		}

		/// <summary>
		/// Rebuilds every thumbnail from MainForm.StampEntities. The element whose stamp is the
		/// same reference as selectedStamp starts selected, and with null none is. Does nothing
		/// until MainForm.Form is set.
		/// </summary>
		public void RefreshCanvas( StampEntityBase selectedStamp=null )
		{
			MainForm mainForm = MainForm.Form;
			if( mainForm == null )	return;

			drawElements.Clear();

			// 公印の描画要素を作り、CanvasのDrawElementを作る
			int stampCount = 0;
			foreach( StampEntityBase stampEntity in mainForm.StampEntities ){
				// These stamp elements are built once and captured by the paint closures below, so
				// a changed stamp shows only after another RefreshCanvas call.
				List<VelteTia.CODrawElement> stampDrawElements = mainForm.BuildDrawElement( stampEntity , false );

				// Tagに紐付けられた公印の描画要素に対応するCanvasのDomainオブジェクトのDomainElementを作成 //{
				VelteTia.CODrawElement domainElement = new VelteTia.CODrawElement();
				domainElement.IsTransformable	= false;													// 変形は無効（マウスドラッグしても変形しない）
				domainElement.Select( stampEntity == selectedStamp );										// Tagに紐付けられた公印オブジェクトと選択公印オブジェクトが等しい場合は選択状態とする
				domainElement.Tag				= stampEntity;												// DomainElementにStampEntityを紐付ける

				// thumbRect is in preview coordinates; the matrix set in rebuildDrawItems scales
				// it to ElementWidth on screen.
				Rectangle thumbRect = new Rectangle( 0 , 0 , EasyMakeForm.PreviewWidth , EasyMakeForm.PreviewHeight );		// パネルのサムネイルサイズ
				domainElement.PaintProcess		= ( grfx )=>
				{																							// 通常表示
					Region oldClipRegion = grfx.Clip;
					grfx.Clip = domainElement.GetRegionProcess();											// サムネイルサイズで切り抜くように（表示枠外にサムネが収まらないなら不要）

					// 公印イメージを描画
					stampDrawElements.ForEach( ( stampDrawElement )=>
					{
						stampDrawElement.Paint( grfx );
					});

					// Restores the clip saved above, so elements painted later aren't confined to
					// this thumbnail's region.
					grfx.Clip = oldClipRegion;
				};
				domainElement.SelectPaintProcess = ( grfx )=>												// 判を選択状態での描画
				{
					domainElement.PaintProcess( grfx );														// 通常描画

					// 選択状態を描画
					Pen pen = new Pen( SelectedThumbnailFrameColor );										// 選択枠の線
					pen.Width = 2;
					// Width and height shrink by one so the right and bottom frame edges stay
					// inside the thumbnail; a width of 100 draws from 0 to 99.
					Rectangle rect = new Rectangle( thumbRect.X , thumbRect.Y , thumbRect.Width-1 , thumbRect.Height-1 );
					grfx.DrawRectangle( pen , rect );
				};
				// Left empty, so nothing is drawn for the element while it is being moved.
				domainElement.MovingPaintProcess = ( grfx )=>												// 判を移動中の描画
				{
				};
				domainElement.GetRegionProcess = ()=>														// サムネイルの囲枠のRegion
				{
					return new Region( thumbRect );															// 描画対象エリアを設定 このRegionだけMouseHitの対象になる
				};

				drawElements.Add( domainElement );															// CanvasにDrawElementを登録
				//}

				// パネルのサムネイル作成するのはMAX3つ
				stampCount++;
				// Counts added elements; in panel mode the fourth and later stamps are skipped.
				if( IsPanelized && stampCount >= 3 )	break;
			}

			rebuildDrawItems();

			// スタンプの登録状態によってパネル上部のボタン活性状態が変化するのでFormのUpdateControlsを更新呼び出し
			MainForm.Form.UpdateControls();
		}

		protected void adjustScrollMinSize()
		{
			// Thumbnails are square, so both sides use ElementWidth.
			Size elementSize		= new Size( ElementWidth , ElementWidth );
			Graphics grfx			= CreateGraphics();
			grfx.Dispose();

			// getRowCount returns the number of rows of thumbnails; with 7 items, 3 per line,
			// width 100, interval 10 and no margins, height is 3*110-10 = 320.
			int minDrawHeight		= TopMargin + BottomMargin + getRowCount() * (elementSize.Height+ElementInterval) - ElementInterval;
			AutoScrollMinSize		= new Size( 0 , minDrawHeight );
		}


		/// <summary>
		/// パネル表示の場合は3固定、そうでない場合はクライアント幅に収まる1行あたりの要素数を取得
		/// </summary>
		protected int getColumnCount()
		{
			if( IsPanelized ){
				return 3;
			}
			else{
				// Usable width divided by element pitch, rounded down. For example, width 500,
				// margins 10 each, ElementWidth 100 and interval 10 give floor(480/110) = 4. A
				// result of 0 or less becomes 1, so getRowCount never divides by zero.
				int count = (int)Math.Floor( (double)(ClientSize.Width-LeftMargin-RightMargin)/(double)(ElementWidth+ElementInterval) );
				if( count <= 0 )	count = 1;
				return count;
			}
		}

		protected int getRowCount()
		{
			if( IsPanelized ){
				return 1;
			}
			else{
				// Rounded up so a partial last row counts: 10 elements in 4 columns give 3 rows,
				// and no elements give 0.
				return (int)Math.Ceiling( (double)(drawElements.Count)/(double)getColumnCount() );
			}
		}

		protected void rebuildDrawItems()
		{
			int columnCount		= getColumnCount();
			float currentY			= TopMargin;
			Size elementSize		= new Size( ElementWidth , ElementWidth );

			// LoadしてCanvasを新規作成する度にレイアウトを再生成
			for( int i=0 ; i < drawElements.Count ; i++ ){

				// アイテムを配置
				int currentColumn	= i % columnCount;
				// Translate followed by Scale uses the default prepend order, so each element is
				// first scaled from preview size to ElementWidth and then moved to its cell. For
				// example, index 5 with 4 columns, LeftMargin 10, ElementWidth 100 and interval 10
				// is in column 1, at x = 120.
				Matrix mat			= new Matrix();
				mat.Translate( LeftMargin + currentColumn*(ElementWidth+ElementInterval) , currentY );
				mat.Scale( (float)ElementWidth/(float)EasyMakeForm.PreviewWidth , (float)ElementWidth/(float)EasyMakeForm.PreviewHeight );
				drawElements[i].Matrix = mat;

				// 次列の位置を計算
				if( currentColumn == columnCount-1 ){
					currentY		+= elementSize.Height + ElementInterval;
				}
			}

			adjustScrollMinSize();

			// Repaints so the new matrices take effect.
			Invalidate();
		}
	}
}
