/*
 * Replays a recorded LiveDataCollection on a below-normal-priority background thread that starts
 * when the object is constructed. Each record goes to LiveDataManager about every 15 ms, and
 * progress is reported through PercentPlaybackChanged. Callers control the thread through shared
 * flags: Start, Stop, Pause and Close, plus Position to choose where replay begins.
 */
using System;
using System.Threading;
using DynoScanCommon;
using System.Windows.Forms;

namespace DynoScan
{
	public class PlaybackThread
	{
		Thread _playbackThread;
		bool _exitThread = false;
		LiveDataCollection _playbackData = new LiveDataCollection();
		/// <summary>
		/// Shared with the worker, which updates Percent as it goes and sets it back to 0 when a
		/// pass ends.
		/// </summary>
		PlaybackPosition _playbackPosition = new PlaybackPosition(0);
		int _currentMsg = 0;
		bool _pause = false;
		bool _stop = true;

		#region Events

		public delegate void PercentPlaybackChangedEventHandler(PlaybackPosition pos);
		public event PercentPlaybackChangedEventHandler PercentPlaybackChanged;

		public delegate void PlaybackCompleteEventHandler();
		public event PlaybackCompleteEventHandler PlaybackComplete;

		#endregion

		#region Helper Class

		public class PlaybackPosition
		{
			int _percent;

			public PlaybackPosition(int percent)
			{
				_percent = percent;
			}

			public int Percent
			{
				// Percent is locked on the position object itself, so the worker can read and
				// write it without taking the outer lock.
				get { lock(this) { return _percent; } }
				set 
				{ 
					lock(this) 
					{
						if (value < 0 || value > 100)
							throw new System.ArgumentOutOfRangeException("percent", "Playback percent out of range");
						_percent = value;
					} 
				}
			}

		}

		#endregion

		public PlaybackThread()
		{
			lock(this)
			{
				_playbackThread = new Thread(new ThreadStart(WorkerThread));
				_playbackThread.Name = "Playback Thread";
				_playbackThread.Priority = ThreadPriority.BelowNormal;
				_playbackThread.Start();
			}


		}

		/// <summary>
		/// Only stores the collection reference and clears _stop. The worker then recomputes
		/// _currentMsg from the current Position, so replay starts at that percent and not at
		/// record 0.
		/// </summary>
		public void Start(ref LiveDataCollection playbackData)
		{
			lock(this)
			{
				_playbackData = playbackData;
				_currentMsg = 0;
				_stop = false;
			}
		}

		public bool Pause
		{
			get { lock(this) { return _pause; } }
			set { lock(this) { _pause = value; } }
		}

		public void Close()
		{
			lock(this)
			{
				_exitThread = true;
				_stop = true;
				if (_playbackThread != null)
				{
					// Waits up to one second for the worker to notice _exitThread, then aborts it.
					// The worker never takes this lock, so holding it here does not stall the
					// join.
					if (!_playbackThread.Join(1000))
					{
						_playbackThread.Abort();
					}

					_playbackThread = null;
				}
			}
		}

		public void Stop()
		{
			lock(this)
			{
				_stop = true;
			}
		}

		public PlaybackPosition Position
		{
			get { lock(this) { return _playbackPosition; } }
			set 
			{ 
				lock(this) 
				{ 
					_playbackPosition = value; 
					// Uses Count - 1. For example, 50 percent of 201 records gives 0.5 × 200 =
					// 100.
					_currentMsg = (int)((float)_playbackPosition.Percent / 100.0F * (_playbackData.Count - 1));
				} 
			}
		}

		private void OnApplicationExit(object sender, System.EventArgs e)
		{
			_exitThread = true;
			_stop = true;
		}

		private void WorkerThread()
		{
			try
			{
				Application.ApplicationExit +=new EventHandler(OnApplicationExit);

				while (!_exitThread)
				{

					if (_stop == true || _playbackData == null)
					{
						Thread.Sleep(100);
					}
					else
					{
						// Uses Count, not Count - 1. For example, 50 percent of 201 records gives
						// 100.5, which truncates to 100.
						_currentMsg = (int)((float)_playbackPosition.Percent / 100.0F * _playbackData.Count);

						while (_currentMsg < _playbackData.Count)
						{
							// While paused, the worker stays on the current record; Stop still
							// ends the wait.
							while ( _pause && !_stop )
							{
								// Wait for Unpause
								Thread.Sleep(100);
							}

							if (_stop)
								break;

							LiveDataManager.Instance().GenerateLiveData(_playbackData[_currentMsg]);

							// Because _currentMsg stays below Count, this stays below 100. For
							// example, record 99 of 200 gives 49.5, which truncates to 49.
							_playbackPosition.Percent = (int)((float)_currentMsg / (float)_playbackData.Count * 100);

							FormSafeCallback.Invoke(PercentPlaybackChanged, _playbackPosition);

							Thread.Sleep(15);
							_currentMsg++;
						}

						// Only a pass that reached the end raises PlaybackComplete; a pass ended
						// by Stop does not.
						if (_currentMsg == _playbackData.Count)
						{
							_stop = true;
							if (PlaybackComplete != null)
							{
								FormSafeCallback.Invoke(PlaybackComplete);
							}
						}

						// Runs after every pass, whether it completed or was stopped, so the next
						// Start begins at 0 unless Position is set first.
						_playbackPosition.Percent = 0;
					}
				}
			}
			catch(ThreadAbortException)
			{
				// Ignore 

			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Dyno-Scan Application Error - Recorder Thread", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ErrorLog.LogError(e);
				Application.Exit();
			}
			catch
			{
				MessageBox.Show("Fatal exception!", "Dyno-Scan Application Error - Recorder Thread", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}
		}
	}
}
