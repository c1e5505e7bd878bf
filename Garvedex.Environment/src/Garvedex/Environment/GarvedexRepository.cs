/*
 * Keeps in-memory copies of many database tables, mostly lookup lists, behind one shared
 * GarvedexRepository object whose properties load each table on first read. Each property getter
 * checks its backing list for null and, if it is null, calls the matching Load method. That method
 * goes through LoadLookup and GetGenericList, which open a context from the shared EntityFactory,
 * read the whole DbSet of that entity type into a list and dispose the context. Setters store the
 * new list and raise a change notification: static properties through StaticPropertyChanged,
 * instance properties through PropertyChanged on Instance. Containers and Tissues are reordered by
 * the current language's description, and Boxes fills each box's Image on every read.
 */
namespace Garvedex.Environment
{
	using Data;
	using Global;
	using Helper;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Entity;
	using System.Linq;

	public class GarvedexRepository : INotifyPropertyChanged
	{
		/// <summary>
		/// Change notification for the static list properties; the sender passed is the type
		/// object, since no instance owns static state. Starting from an empty delegate keeps the
		/// field non-null before the first subscriber attaches.
		/// </summary>
		public static event PropertyChangedEventHandler StaticPropertyChanged = delegate
		{
		};

		/// <summary>
		/// Copies the handler to a local first, so the null check and the call use the same
		/// delegate even if a subscriber detaches in between.
		/// </summary>
		private static void OnStaticPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler staticPropertyChanged = GarvedexRepository.StaticPropertyChanged;
			if (staticPropertyChanged != null)
			{
				staticPropertyChanged(typeof(GarvedexRepository), new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Creates the data context for every query; it is set once in the static constructor and
		/// shared by all loads.
		/// </summary>
		private static EntityFactory m_entityFactory;

		/// <summary>
		/// Backing lists for the properties below; null means not yet loaded, and the matching
		/// getter loads the list on its next read.
		/// </summary>
		private static List<LookupBioUnits> m_units;

		private static List<LookupBioLocations> m_locations;

		private static List<LookupBioSampleTypes> m_sampleTypes;

		private static List<DataBioRacks> m_racks;

		private static List<DataBioLocationTowers> m_towers;

		private static List<LookupBioSampleContainer> m_containers;

		private static List<LookupPractices> m_practices;

		private static List<LookupReligions> m_religions;

		private static List<LookupFamilyStatus> m_familyStatus;

		private static List<LookupBioDinA4Receivers> m_dinA4Receivers;

		private static List<LookupGender> m_genders;

		private static List<LookupNationalities> m_nationalities;

		private static List<LookupWarningClassification> m_warnings;

		private static List<LookupBioTissues> m_tissues;

		private static List<LookupBioSampleContainerTypeRuleBook> m_ruleBook;

		private static List<LookupBioStorageTypes> m_storageTypes;

		/// <summary>
		/// Some backing fields are instance fields and others are static, independent of whether
		/// their property is static. The private constructor is called only from the static
		/// constructor, so each list still has one copy in practice.
		/// </summary>
		private List<LookupBioStudySupervisor> m_supervisors;

		private static List<LookupBioStudyDeclaration> m_studyDeclarations;

		private static List<LookupBioStudyGroups> m_studyGroups;

		private List<LookupBioVisitExpression> m_visits;

		private static List<LookupBioReasonForShippment> m_shippmentReasons;

		private static List<LookupBioShippmentKind> m_shippmentKinds;

		private List<LookupBioProcessingTypes> m_processingTypes;

		private List<LookupBioChemicals> m_chemicals;

		private List<LookupBioMachines> m_machines;

		private static List<LookupBioQualityDescriptions> m_qualityDescriptions;

		private List<DataBioShippingAddresses> m_shippingAddresses;

		private List<LookupBioResponsibles> m_responsibles;

		private List<DataBioBoxes> m_boxes;

		private List<DataBioDrawingSchemes> m_drawingSchemes;

		private List<DataBioDrawingSchemeSamples> m_drawingSchemeSamples;

		private List<LookupUniverstityHospitals> m_centers;

		private static List<LookupLabelElements> m_labelElements;

		/// <summary>
		/// m_milkStatus, m_pasteurisators, m_usages and m_usageAfterPasteurisation are static but
		/// are reached only through instance properties, whose setters raise PropertyChanged rather
		/// than StaticPropertyChanged.
		/// </summary>
		private static List<LookupMilkStatus> m_milkStatus;

		private static List<LookupMilkPasteurisator> m_pasteurisators;

		private static List<LookupMilkUsage> m_usages;

		private static List<LookupMilkUsageAfterPasteurisation> m_usageAfterPasteurisation;

		private static List<LookupMilkCMVStatus> m_CMVStatus;

		/// <summary>
		/// Notification for the instance properties; like the static event, it starts as an empty
		/// delegate.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged = delegate {};

		/// <summary>
		/// Raises PropertyChanged with this object as sender, so only subscribers attached to
		/// Instance hear changes to instance properties.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The single shared object, assigned once in the static constructor; a getter-only
		/// auto-property cannot be reassigned afterwards.
		/// </summary>
		public static GarvedexRepository Instance { get; }

		/// <summary>
		/// Private, so no code outside the class can create a second repository.
		/// </summary>
		private GarvedexRepository()
		{
		}

		/// <summary>
		/// Runs once, before the first use of any static member. The factory is created before
		/// Instance, so any load triggered later finds m_entityFactory already set. m_units and
		/// m_locations are put in the same null state every other list starts in, so their first
		/// read loads them.
		/// </summary>
		static GarvedexRepository()
		{
			GarvedexRepository.m_entityFactory = new EntityFactory();
			GarvedexRepository.Instance = new GarvedexRepository();
			GarvedexRepository.m_units = null;
			GarvedexRepository.m_locations = null;
		}

		/// <summary>
		/// Eagerly fills only Units and Containers; every other list is still loaded lazily on its
		/// first property read. Containers is filled here directly, so the language sort in its
		/// getter does not run afterwards.
		/// </summary>
		public void LoadLookups()
		{
			LoadUnits();
			LoadContainers();
		}

		/// <summary>
		/// Instance Load methods assign through instance setters and raise PropertyChanged; the
		/// static ones assign through static setters and raise StaticPropertyChanged. Each call
		/// queries the table again and replaces the cached list, so the Load methods also act as a
		/// reload.
		/// </summary>
		public void LoadPractices()
		{
			this.Practices = GarvedexRepository.LoadLookup<LookupPractices>();
		}

		public void LoadCenters()
		{
			this.Centers = GarvedexRepository.LoadLookup<LookupUniverstityHospitals>();
		}

		public static void LoadReligion()
		{
			GarvedexRepository.Religions = GarvedexRepository.LoadLookup<LookupReligions>();
		}

		public static void LoadFamilyStatus()
		{
			GarvedexRepository.FamilyStatus = GarvedexRepository.LoadLookup<LookupFamilyStatus>();
		}

		public static void LoadDinA4Recievers()
		{
			GarvedexRepository.DinA4Receivers = GarvedexRepository.LoadLookup<LookupBioDinA4Receivers>();
		}

		public static void LoadGenders()
		{
			GarvedexRepository.Genders = GarvedexRepository.LoadLookup<LookupGender>();
		}

		public static void LoadNationalities()
		{
			GarvedexRepository.Nationalities = GarvedexRepository.LoadLookup<LookupNationalities>();
		}

		public static void LoadLabelElements()
		{
			GarvedexRepository.LabelElements = GarvedexRepository.LoadLookup<LookupLabelElements>();
		}

		public void LoadStudyDeclarations()
		{
			this.StudyDeclarations = GarvedexRepository.LoadLookup<LookupBioStudyDeclaration>();
		}

		public void LoadStudyGroups()
		{
			this.StudyGroups = GarvedexRepository.LoadLookup<LookupBioStudyGroups>();
		}

		public void LoadSupervisors()
		{
			this.Supervisors = GarvedexRepository.LoadLookup<LookupBioStudySupervisor>();
		}

		public void LoadVisits()
		{
			this.Visits = GarvedexRepository.LoadLookup<LookupBioVisitExpression>();
		}

		public static void LoadShippmentKinds()
		{
			GarvedexRepository.ShippmentKinds = GarvedexRepository.LoadLookup<LookupBioShippmentKind>();
		}

		public static void LoadShippmentReasons()
		{
			GarvedexRepository.ShippmentReasons = GarvedexRepository.LoadLookup<LookupBioReasonForShippment>();
		}

		public void LoadProcessingTypes()
		{
			this.ProcessingTypes = GarvedexRepository.LoadLookup<LookupBioProcessingTypes>();
		}

		public void LoadChemicals()
		{
			this.Chemicals = GarvedexRepository.LoadLookup<LookupBioChemicals>();
		}

		public void LoadMachines()
		{
			this.Machines = GarvedexRepository.LoadLookup<LookupBioMachines>();
		}

		public void LoadShippingAddresses()
		{
			this.ShippingAddresses = GarvedexRepository.LoadLookup<DataBioShippingAddresses>();
		}

		public void LoadResponsibles()
		{
			this.Responsibles = GarvedexRepository.LoadLookup<LookupBioResponsibles>();
		}

		public void LoadUsages()
		{
			this.Usages = GarvedexRepository.LoadLookup<LookupMilkUsage>();
		}

		public void LoadUsageAfterPasteurisation()
		{
			this.UsageAfterPasteurisation = GarvedexRepository.LoadLookup<LookupMilkUsageAfterPasteurisation>();
		}

		public void LoadPasteurisators()
		{
			this.Pasteurisators = GarvedexRepository.LoadLookup<LookupMilkPasteurisator>();
		}

		public static void LoadQualityDescriptions()
		{
			GarvedexRepository.QualityDescriptions = GarvedexRepository.LoadLookup<LookupBioQualityDescriptions>();
		}

		public void LoadDrawingSchemes()
		{
			this.DrawingSchemes = GarvedexRepository.LoadLookup<DataBioDrawingSchemes>();
		}

		public void LoadDrawingSchemesSamples()
		{
			this.DrawingSchemeSamples = GarvedexRepository.LoadLookup<DataBioDrawingSchemeSamples>();
		}

		/// <summary>
		/// Assigns the query result in table order; the description ordering exists only in the
		/// Containers getter.
		/// </summary>
		public static void LoadContainers()
		{
			Containers = GarvedexRepository.LoadLookup<LookupBioSampleContainer>();
		}

		public static void LoadRuleBook()
		{
			ContainerTypeRuleBook = GarvedexRepository.LoadLookup<LookupBioSampleContainerTypeRuleBook>();
		}

		public static void LoadSampleTypes()
		{
			GarvedexRepository.SampleTypes = GarvedexRepository.LoadLookup<LookupBioSampleTypes>();
		}

		public static void LoadTissues()
		{
			GarvedexRepository.Tissues = GarvedexRepository.LoadLookup<LookupBioTissues>();
		}

		public static void LoadUnits()
		{
			Units = LoadLookup<LookupBioUnits>();
		}

		public void LoadLocations()
		{
			this.Locations = GarvedexRepository.LoadLookup<LookupBioLocations>();
		}

		public void LoadMilkStatus()
		{
			this.MilkStatus = GarvedexRepository.LoadLookup<LookupMilkStatus>();
		}

		public static void LoadCMVStatus()
		{
			CMVStatus = LoadLookup<LookupMilkCMVStatus>();
		}

		public static void LoadStorageTypes()
		{
			GarvedexRepository.StorageTypes = GarvedexRepository.LoadLookup<LookupBioStorageTypes>();
		}

		public void LoadRacks()
		{
			this.Racks = GarvedexRepository.LoadLookup<DataBioRacks>();
		}

		public void LoadTowers()
		{
			this.Towers = GarvedexRepository.LoadLookup<DataBioLocationTowers>();
		}

		public void LoadBoxes()
		{
			this.Boxes = GarvedexRepository.LoadLookup<DataBioBoxes>();
		}

		public static void LoadWarningClassification()
		{
			GarvedexRepository.WarningClassications = GarvedexRepository.LoadLookup<LookupWarningClassification>();
		}

		/// <summary>
		/// Entry point for every load: passes GetGenericList&lt;T&gt; to Handling.HandleException
		/// as the work, with a new empty list as the second argument. The class constraint on T
		/// matches the one GetGenericList needs for the entity set.
		/// </summary>
		public static List<T> LoadLookup<T>() where T : class
		{
			return Handling.HandleException<List<T>>(GetGenericList<T>, new List<T>());
		}

		/// <summary>
		/// Reads every row of the table mapped to T in a fresh context. ToList runs inside the
		/// using block because the context is disposed at the block's end; enumerating a deferred
		/// query after that point would fail.
		/// </summary>
		public static List<T> GetGenericList<T>() where T : class
		{
			List<T> ts;

			// One context per call; the factory is the only thing shared between loads.
			using (IGarvedexEntities garvedexEntity = m_entityFactory.CreateEntities())
			{
				// The set is cast to the non-generic DbSet and turned back into a typed sequence
				// with Cast<T>. The Select is an identity projection, so every entity in the set
				// is returned unfiltered.
				ts = ((DbSet)garvedexEntity.GetDbSet<T>()).Cast<T>().Select((T p) => p).ToList<T>();
			}

			// An empty table yields an empty list rather than null. Because the getters reload
			// only on null, an empty result stays cached, and the table is not queried again until
			// a Load method or a setter replaces it.
			if (ts == null || ts.Count() <= 0)
			{
				return new List<T>();
			}
			return ts;
		}

		/// <summary>
		/// Static property with an internal setter: callers outside the assembly can read the list,
		/// but can replace it only by calling LoadUnits.
		/// </summary>
		public static List<LookupBioUnits> Units
		{
			get
			{
				// A null field triggers LoadUnits, which assigns through the setter below, so
				// StaticPropertyChanged fires during this first read.
				if (m_units == null)
				{
					LoadUnits();
				}
				return m_units;
			}
			internal set
			{
				// Compares references: assigning the same list object is ignored, and adding or
				// removing items in the cached list raises no notification.
				if (m_units == value)
				{
					return;
				}
				m_units = value;
				GarvedexRepository.OnStaticPropertyChanged("Units");
			}
		}

		/// <summary>
		/// Instance property over the static field m_milkStatus; LoadMilkStatus is an instance
		/// method, so this getter has to run on Instance.
		/// </summary>
		public List<LookupMilkStatus> MilkStatus
		{
			get
			{
				if (m_milkStatus == null)
				{
					LoadMilkStatus();
				}
				return m_milkStatus;
			}
			set
			{
				if (m_milkStatus == value)
				{
					return;
				}
				m_milkStatus = value;
				this.OnPropertyChanged("MilkStatus");
			}
		}

		public static List<LookupMilkCMVStatus> CMVStatus
		{
			get
			{
				if (m_CMVStatus == null)
				{
					LoadCMVStatus();
				}
				return m_CMVStatus;
			}
			internal set
			{
				if (m_CMVStatus == value)
				{
					return;
				}
				m_CMVStatus = value;
				GarvedexRepository.OnStaticPropertyChanged("CMVStatus");
			}
		}

		public List<LookupBioLocations> Locations
		{
			get
			{
				if (m_locations == null)
				{
					LoadLocations();
				}
				return m_locations;
			}
			// Assigning null clears the cache, raises PropertyChanged, and makes the next read
			// query the table again.
			set
			{
				if (m_locations == value)
				{
					return;
				}
				m_locations = value;
				this.OnPropertyChanged("Locations");
			}
		}

		public List<LookupBioStudyDeclaration> StudyDeclarations
		{
			get
			{
				if (m_studyDeclarations == null)
				{
					LoadStudyDeclarations();
				}
				return m_studyDeclarations;
			}
			set
			{
				if (m_studyDeclarations == value)
				{
					return;
				}
				m_studyDeclarations = value;
				this.OnPropertyChanged("StudyDeclarations");
			}
		}

		public List<LookupBioStudyGroups> StudyGroups
		{
			get
			{
				if (m_studyGroups == null)
				{
					LoadStudyGroups();
				}
				return m_studyGroups;
			}
			set
			{
				if (m_studyGroups == value)
				{
					return;
				}
				m_studyGroups = value;
				this.OnPropertyChanged("StudyGroups");
			}
		}

		/// <summary>
		/// Unlike most static lists here, SampleTypes has a public setter, so any caller can
		/// replace it.
		/// </summary>
		public static List<LookupBioSampleTypes> SampleTypes
		{
			get
			{
				if (m_sampleTypes == null)
				{
					LoadSampleTypes();
				}
				return m_sampleTypes;
			}
			set
			{
				if (m_sampleTypes == value)
				{
					return;
				}
				m_sampleTypes = value;
				GarvedexRepository.OnStaticPropertyChanged("SampleTypes");
			}
		}

		/// <summary>
		/// Instance property over the static field m_racks with a public setter; Towers below
		/// follows the same pattern.
		/// </summary>
		public List<DataBioRacks> Racks
		{
			get
			{
				if (m_racks == null)
				{
					LoadRacks();
				}
				return m_racks;
			}
			set
			{
				if (m_racks == value)
				{
					return;
				}
				m_racks = value;
				this.OnPropertyChanged("Racks");
			}
		}

		public List<DataBioLocationTowers> Towers
		{
			get
			{
				if (m_towers == null)
				{
					LoadTowers();
				}
				return m_towers;
			}
			set
			{
				if (m_towers == value)
				{
					return;
				}
				m_towers = value;
				this.OnPropertyChanged("Towers");
			}
		}

		public static List<LookupBioSampleContainer> Containers
		{
			get
			{
				if (m_containers == null)
				{
					// LoadContainers assigns through the setter, so m_containers is non-null from
					// here on. The nested reads of Containers below therefore return the stored
					// list without recursing.
					LoadContainers();
					// The language code is lower-cased before comparing, so "EN-GB" also matches.
					// For en-gb the list is ordered by Description, and for de-de by
					// Description_DE. Each reorder assigns a new list through the setter and
					// raises a second StaticPropertyChanged. Any other language keeps the query
					// order. The sort runs only on this first load, so a later language change
					// leaves the order as it was.
					if (Definintions.Instance.CurrentLanguage.ToLower() == "en-gb")
						Containers = Containers.OrderBy(c => c.Description).ToList();
					if (Definintions.Instance.CurrentLanguage.ToLower() == "de-de")
						Containers = Containers.OrderBy(c => c.Description_DE).ToList();

				}
				return m_containers;
			}
			internal set
			{
				if (m_containers == value)
				{
					return;
				}
				m_containers = value;
				GarvedexRepository.OnStaticPropertyChanged("Containers");
			}
		}

		/// <summary>
		/// Instance property with an internal setter over the static field m_practices.
		/// </summary>
		public List<LookupPractices> Practices
		{
			get
			{
				if (m_practices == null)
				{
					LoadPractices();
				}
				return m_practices;
			}
			internal set
			{
				if (m_practices == value)
				{
					return;
				}
				m_practices = value;
				this.OnPropertyChanged("Practices");
			}
		}

		public List<LookupUniverstityHospitals> Centers
		{
			get
			{
				if (m_centers == null)
				{
					LoadCenters();
				}
				return m_centers;
			}
			internal set
			{
				if (m_centers == value)
				{
					return;
				}
				m_centers = value;
				this.OnPropertyChanged("Centers");
			}
		}

		public static List<LookupReligions> Religions
		{
			get
			{
				if (m_religions == null)
				{
					LoadReligion();
				}
				return m_religions;
			}
			internal set
			{
				if (m_religions == value)
				{
					return;
				}
				m_religions = value;
				GarvedexRepository.OnStaticPropertyChanged("Religions");
			}
		}

		public static List<LookupFamilyStatus> FamilyStatus
		{
			get
			{
				if (m_familyStatus == null)
				{
					LoadFamilyStatus();
				}
				return m_familyStatus;
			}
			internal set
			{
				if (m_familyStatus == value)
				{
					return;
				}
				m_familyStatus = value;
				GarvedexRepository.OnStaticPropertyChanged("FamilyStatus");
			}
		}

		public static List<LookupBioDinA4Receivers> DinA4Receivers
		{
			get
			{
				if (m_dinA4Receivers == null)
				{
					LoadDinA4Recievers();
				}
				return m_dinA4Receivers;
			}
			internal set
			{
				if (m_dinA4Receivers == value)
				{
					return;
				}
				m_dinA4Receivers = value;
				GarvedexRepository.OnStaticPropertyChanged("DinA4Receivers");
			}
		}

		public static List<LookupGender> Genders
		{
			get
			{
				if (m_genders == null)
				{
					LoadGenders();
				}
				return m_genders;
			}
			internal set
			{
				if (m_genders == value)
				{
					return;
				}
				m_genders = value;
				GarvedexRepository.OnStaticPropertyChanged("Genders");
			}
		}

		public static List<LookupNationalities> Nationalities
		{
			get
			{
				if (m_nationalities == null)
				{
					LoadNationalities();
				}
				return m_nationalities;
			}
			internal set
			{
				if (m_nationalities == value)
				{
					return;
				}
				m_nationalities = value;
				GarvedexRepository.OnStaticPropertyChanged("Nationalities");
			}
		}

		public static List<LookupLabelElements> LabelElements
		{
			get
			{
				if (m_labelElements == null)
				{
					LoadLabelElements();
				}
				return m_labelElements;
			}
			internal set
			{
				if (m_labelElements == value)
				{
					return;
				}
				m_labelElements = value;
				GarvedexRepository.OnStaticPropertyChanged("LabelElements");
			}
		}

		public List<LookupBioStudySupervisor> Supervisors
		{
			get
			{
				if (m_supervisors == null)
				{
					LoadSupervisors();
				}
				return m_supervisors;
			}
			set
			{
				if (m_supervisors == value)
				{
					return;
				}
				m_supervisors = value;
				this.OnPropertyChanged("Supervisors");
			}
		}

		public static List<LookupWarningClassification> WarningClassications
		{
			get
			{
				if (m_warnings == null)
				{
					LoadWarningClassification();
				}
				return m_warnings;
			}
			internal set
			{
				if (m_warnings == value)
				{
					return;
				}
				m_warnings = value;
				GarvedexRepository.OnStaticPropertyChanged("WarningClassications");
			}
		}

        public static List<LookupBioTissues> Tissues
		{
			get
			{
				if (m_tissues == null)
				{
					LoadTissues();
				}

				// Unlike Containers, this sort runs on every read and returns a new list: ordered
				// by Description for en-gb and by DescriptionDE for de-de. Adding or removing
				// items in that copy does not change m_tissues. For any other language the cached
				// list itself is returned, so callers share it and can change it.
				if (Definintions.Instance.CurrentLanguage.ToLower() == "en-gb")
					return m_tissues.OrderBy(t => t.Description).ToList();
				else if (Definintions.Instance.CurrentLanguage.ToLower() == "de-de")
					return m_tissues.OrderBy(t => t.DescriptionDE).ToList();
				else
					return m_tissues;
			}
			internal set
			{
				if (m_tissues == value)
				{
					return;
				}
				m_tissues = value;
				GarvedexRepository.OnStaticPropertyChanged("Tissues");
			}
		}

		public static List<LookupBioSampleContainerTypeRuleBook> ContainerTypeRuleBook
		{
			get
			{
				if (m_ruleBook == null)
				{
					LoadRuleBook();
				}
				return m_ruleBook;
			}
			internal set
			{
				if (m_ruleBook == value)
				{
					return;
				}
				m_ruleBook = value;
				GarvedexRepository.OnStaticPropertyChanged("ContainerTypeRuleBook");
			}
		}

		public static List<LookupBioStorageTypes> StorageTypes
		{
			get
			{
				if (m_storageTypes == null)
				{
					LoadStorageTypes();
				}
				return m_storageTypes;
			}
			internal set
			{
				if (m_storageTypes == value)
				{
					return;
				}
				m_storageTypes = value;
				GarvedexRepository.OnStaticPropertyChanged("StorageTypes");
			}
		}

		public List<LookupBioVisitExpression> Visits
		{
			get
			{
				if (m_visits == null)
				{
					LoadVisits();
				}
				return m_visits;
			}
			set
			{
				if (m_visits == value)
				{
					return;
				}
				m_visits = value;
				this.OnPropertyChanged("Visits");
			}
		}

		public static List<LookupBioReasonForShippment> ShippmentReasons
		{
			get
			{
				if (m_shippmentReasons == null)
				{
					LoadShippmentReasons();
				}
				return m_shippmentReasons;
			}
			internal set
			{
				if (m_shippmentReasons == value)
				{
					return;
				}
				m_shippmentReasons = value;
				GarvedexRepository.OnStaticPropertyChanged("ShippmentReasons");
			}
		}

		public static List<LookupBioShippmentKind> ShippmentKinds
		{
			get
			{
				if (m_shippmentKinds == null)
				{
					LoadShippmentKinds();
				}
				return m_shippmentKinds;
			}
			internal set
			{
				if (m_shippmentKinds == value)
				{
					return;
				}
				m_shippmentKinds = value;
				GarvedexRepository.OnStaticPropertyChanged("ShippmentKinds");
			}
		}

		public List<LookupBioProcessingTypes> ProcessingTypes
		{
			get
			{
				if (m_processingTypes == null)
				{
					LoadProcessingTypes();
				}
				return m_processingTypes;
			}
			set
			{
				if (m_processingTypes == value)
				{
					return;
				}
				m_processingTypes = value;
				this.OnPropertyChanged("ProcessingTypes");
			}
		}

		public List<LookupBioChemicals> Chemicals
		{
			get
			{
				if (m_chemicals == null)
				{
					LoadChemicals();
				}
				return m_chemicals;
			}
			set
			{
				if (m_chemicals == value)
				{
					return;
				}
				m_chemicals = value;
				this.OnPropertyChanged("Chemicals");
			}
		}

		public List<LookupBioMachines> Machines
		{
			get
			{
				if (m_machines == null)
				{
					LoadMachines();
				}
				return m_machines;
			}
			set
			{
				if (m_machines == value)
				{
					return;
				}
				m_machines = value;
				this.OnPropertyChanged("Machines");
			}
		}

		public static List<LookupBioQualityDescriptions> QualityDescriptions
		{
			get
			{
				if (m_qualityDescriptions == null)
				{
					LoadQualityDescriptions();
				}
				return m_qualityDescriptions;
			}
			internal set
			{
				if (m_qualityDescriptions == value)
				{
					return;
				}
				m_qualityDescriptions = value;
				GarvedexRepository.OnStaticPropertyChanged("QualityDescriptions");
			}
		}

		public List<DataBioShippingAddresses> ShippingAddresses
		{
			get
			{
				if (m_shippingAddresses == null)
				{
					LoadShippingAddresses();
				}
				return m_shippingAddresses;
			}
			set
			{
				if (m_shippingAddresses == value)
				{
					return;
				}
				m_shippingAddresses = value;
				this.OnPropertyChanged("ShippingAddresses");
			}
		}

		public List<LookupBioResponsibles> Responsibles
		{
			get
			{
				if (m_responsibles == null)
				{
					LoadResponsibles();
				}
				return m_responsibles;
			}
			internal set
			{
				if (m_responsibles == value)
				{
					return;
				}
				m_responsibles = value;
				this.OnPropertyChanged("Responsibles");
			}
		}

		public List<LookupMilkPasteurisator> Pasteurisators
		{
			get
			{
				if (m_pasteurisators == null)
				{
					LoadPasteurisators();
				}
				return m_pasteurisators;
			}
			internal set
			{
				if (m_pasteurisators == value)
				{
					return;
				}
				m_pasteurisators = value;
				this.OnPropertyChanged("Pasteurisators");
			}
		}

		public List<LookupMilkUsage> Usages
		{
			get
			{
				if (m_usages == null)
				{
					LoadUsages();
				}
				return m_usages;
			}
			internal set
			{
				if (m_usages == value)
				{
					return;
				}
				m_usages = value;
				this.OnPropertyChanged("Usages");
			}
		}

		public List<LookupMilkUsageAfterPasteurisation> UsageAfterPasteurisation
		{
			get
			{
				if (m_usageAfterPasteurisation == null)
				{
					LoadUsageAfterPasteurisation();
				}
				return m_usageAfterPasteurisation;
			}
			internal set
			{
				if (m_usageAfterPasteurisation == value)
				{
					return;
				}
				m_usageAfterPasteurisation = value;
				this.OnPropertyChanged("UsageAfterPasteurisation");
			}
		}

		/// <summary>
		/// Instance property with an internal setter over the instance field m_boxes.
		/// </summary>
		public List<DataBioBoxes> Boxes
		{
			get
			{
				if (m_boxes == null)
				{
					LoadBoxes();
				}

				// Runs on every read, not only after loading. Each box's Image is recomputed from
				// its BoxType through BoxHelper.GetImageResourceString and written into the cached
				// entities, and no notification is raised for these changes. An empty list makes
				// this a no-op.
				m_boxes.ForEach((b) => { b.Image = BoxHelper.GetImageResourceString(b.BoxType); });

				return m_boxes;
			}
			internal set
			{
				if (m_boxes == value)
				{
					return;
				}
				m_boxes = value;
				this.OnPropertyChanged("Boxes");
			}
		}


		/// <summary>
		/// Loaded separately from DrawingSchemeSamples; reading one of these properties does not
		/// fill the other.
		/// </summary>
		public List<DataBioDrawingSchemes> DrawingSchemes
		{
			get
			{
				if (m_drawingSchemes == null)
				{
					LoadDrawingSchemes();
				}
				return m_drawingSchemes;
			}
			internal set
			{
				if (m_drawingSchemes == value)
				{
					return;
				}
				m_drawingSchemes = value;
				this.OnPropertyChanged("DrawingSchemes");
			}
		}

		/// <summary>
		/// Stays cached until LoadDrawingSchemesSamples or the internal setter replaces it, the
		/// same way every other list here stays cached.
		/// </summary>
		public List<DataBioDrawingSchemeSamples> DrawingSchemeSamples
		{
			get
			{
				if (m_drawingSchemeSamples == null)
				{
					LoadDrawingSchemesSamples();
				}
				return m_drawingSchemeSamples;
			}
			internal set
			{
				if (m_drawingSchemeSamples == value)
				{
					return;
				}
				m_drawingSchemeSamples = value;
				this.OnPropertyChanged("DrawingSchemeSamples");
			}
		}
	}
}
