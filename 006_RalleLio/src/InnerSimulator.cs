/*
 * Holds the two simulated controllers in one lazily created shared instance and answers the test
 * program's device queries from them, optionally driving a GUI window. The controllers receive
 * this object as their IGuiUpdater, so they can ask it to rebind, clear or refresh the window's
 * grids. Each such request is forwarded to the current GuiFormThread and ignored when no window
 * exists. Instance checks a static flag on every access, so DoShowForm must be called before the
 * first access to keep the window hidden. Cleanup and Dispose close the window and drop the shared
 * instance.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Xsl;
using RalleLio.Devices;

namespace RalleLio
{
	/// <summary>
	/// Класс непосредственного обрабатывает запросы внешней программы тестирования
	/// </summary>
	/// <remarks>
	/// Класс является внутренним Singleton-ом.
	/// </remarks>
	internal class InnerSimulator : IGuiUpdater
	{
		/// <summary>
		/// Object of this class (singelton)
		/// </summary>
		private static InnerSimulator _instance = null;

		/// <summary>
		/// Создавать ли окно интерфейса пользователя
		/// </summary>
		private static bool _doShowForm = true;

		/// <summary>
		/// Интерфейс пользователя.
		/// </summary>
		private GuiFormThread _gui = null;

		/// <summary>
		/// Симулируемые контроллеры
		/// </summary>
		private readonly BaseControllerDevice[] _devices;

		/// <summary>
		/// Указывает, что объект был удален.
		/// True - объект был удален (Dispose)
		/// </summary>
		private bool _isDisposed;

		/// <summary>
		/// Конструктор Singleton-a.
		/// Создает два контроллера.
		/// </summary>
		private InnerSimulator()
		{
			_gui = null; // не создавать gui

			_isDisposed = false;

			// With one line, the array holds linesCount * 2 = 2 controllers, at indices 0 and 1,
			// and each is given this object for its GUI callbacks.
			const int linesCount = 1;

			_devices = new BaseControllerDevice[linesCount * 2];

			_devices[0] = new ControllerDevice(0, this, "0x47110815", "Dali Pro");

			_devices[1] = new ControllerDevice(1, this, "0x47110816", "Dali Pro");
		}

		/// <summary>
		/// Задает, создавать ли окно интерфейса пользователя.
		/// </summary>
		public static void DoShowForm(bool value)
		{
			_doShowForm = value;
		}

		/// <summary>
		/// Создает объект-синглтон, если он еще не был создан.
		/// Если разрешено, создает окно gui.
		/// </summary>
		public static InnerSimulator Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new InnerSimulator();
				}

				// The flag is checked on every access, not only on creation, so reading Instance
				// again reopens a window the user has closed.
				if (_doShowForm)
				{
					_instance.ShowForm();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Get array of controller devices
		/// </summary>
		public void GetConnectedControllerDevices(out RenteLor.ISyrovioControllerDevice[] devices)
		{
			devices = null;

			// The caller receives the simulator's own array, not a copy, so both sides see the
			// same two controller objects.
			devices = _devices;

			if (!object.ReferenceEquals(_gui, null))
			{
				_gui.SetOwner();
			}
		}

		/// <summary>
		/// Создает окно gui, если его нет или оно не видно.
		/// После создания окна вызывается ReloadList - настройка вывода списков полей объектов в форме.
		/// </summary>
		public void ShowForm()
		{
			if ((_gui == null) || (!_gui.IsVisible))
			{
				_gui = new GuiFormThread();
				// The new window exists once GuiFormThread returns, so ReloadList passes the data
				// to it.
				System.Threading.Thread.Sleep(0);

				ReloadList();
			}
		}

		/// <summary>
		/// Закрывает окно gui. Не меняет свойства объекта. Не удаляет его.
		/// </summary>
		public void CloseForm()
		{
			if (_gui != null)
			{
				_gui.Close();
				_gui = null;
			}
		}

		/// <summary>
		/// Закрывает окно gui и сбрасывает синглтон.
		/// </summary>
		public void Cleanup()
		{
			if (_gui != null)
			{
				_gui.Close();
				_gui = null;
			}

			// The next Instance access then builds a new simulator with new controllers.
			_instance = null;
		}

		#region Реализация Dispose

		/// <summary>
		/// Destructor
		/// </summary>
		~InnerSimulator()
		{
			if (!_isDisposed)
			{
				// The shared singleton may already be a newer simulator, so it is not reset
				// from the finalizer thread.
				_isDisposed = true;
			}
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				DisposeCore();
				_isDisposed = true;
				GC.SuppressFinalize(this);
			}
		}

		private void DisposeCore()
		{
			Cleanup();
		}

		#endregion

		#region Реализация IUpdater

		public void ReloadList()
		{
			if ((_gui != null) && (_devices != null) && (_devices[0] != null))
			{
				// Only the first controller's list is bound to the grid.
				_gui.SetDataSource(_devices[0].GridViewDeviceList);
			}
		}

		public void ClearGuiList()
		{
			if (_gui != null)
			{
				_gui.ClearGuiList();
			}
		}

		public void RefreshGrids()
		{
			if (_gui != null)
			{
				_gui.RefreshGrids();
			}
		}

		public void SetOwner()
		{
			if (!object.ReferenceEquals(_gui, null))
			{
				_gui.SetOwner();
			}
		}
		
		#endregion
	}
}
