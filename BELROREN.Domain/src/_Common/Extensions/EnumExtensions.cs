/*
 * Maps the domain's enum values to Spanish display labels through extension methods, one switch
 * expression per enum type. The methods are independent pure functions, so they share no state and
 * can be called in any order. Some types have more than one mapping. Procurement types have a long
 * and a short form. Invoice statuses have a plain label, one that tells the two rejection kinds
 * apart, and a coarser payment-stage label. Supplier invoices have a label and a payment-stage
 * label. Every switch ends in a discard arm, so an unlisted value, such as an integer cast to the
 * enum that matches no named member, returns a fallback text instead of throwing.
 */
using BELROREN.Domain.Enums;

namespace BELROREN.Domain._Common.Extensions;

/// <summary>
/// Being a static class of extension methods, each overload is chosen by the static enum type of
/// the receiver, so the same call `value.GetDescription()` reads differently for each enum type
/// below.
/// </summary>
public static class EnumExtensions
    {
        /// <summary>
        /// Each of the four named general states gets its own word, and any other value of the
        /// type, such as an integer cast that matches none of them, yields "Indefinido".
        /// </summary>
        public static string GetDescription(this GeneralStatusEnum status) =>
		    status switch
		    {
		        GeneralStatusEnum.Pending => "Pendiente",
		        GeneralStatusEnum.Active => "Activo",
		        GeneralStatusEnum.Inactive => "Inactivo",
		        GeneralStatusEnum.Deleted => "Eliminado",
		        _ => "Indefinido"
		    };
        
        /// <summary>
        /// Audit event labels. Approved maps to "Revisado" rather than a word for approved, the
        /// same wording GenericFlowStatusEnum and ProjectStatusEnum use for their Approved members.
        /// </summary>
        public static string GetDescription(this EventTypeEnum action) =>
            action switch
            {
                EventTypeEnum.Created => "Creado",
                EventTypeEnum.Updated => "Modificado",
                EventTypeEnum.Deleted => "Eliminado",
                EventTypeEnum.LoggedIn => "Sesión iniciada",
                EventTypeEnum.LoggedOut => "Sesión finalizada",
                EventTypeEnum.Notified => "Notificado",
                EventTypeEnum.Activated => "Activado",
                EventTypeEnum.Inactivated => "Inactivado",
                EventTypeEnum.Approved => "Revisado",
                EventTypeEnum.Rejected => "Rechazado",
                EventTypeEnum.Deregistered => "Baja",
                EventTypeEnum.Canceled => "Cancelado",
                _ => "Indefinido"
            };
        
        /// <summary>
        /// Four-stage flow labels: Draft gives "Borrador" and Approved gives "Revisado", and every
        /// other value falls to "Indefinido".
        /// </summary>
        public static string GetDescription(this GenericFlowStatusEnum status) =>
            status switch
            {
                GenericFlowStatusEnum.Draft => "Borrador", 
                GenericFlowStatusEnum.Pending => "Pendiente", 
                GenericFlowStatusEnum.Approved => "Revisado",
                GenericFlowStatusEnum.Rejected => "Rechazado",
                _ => "Indefinido"
            };

        /// <summary>
        /// Client status mixes flow stages (Draft, Pending, Rejected) with lifecycle states
        /// (Active, Inactive, Deleted). Shared members reuse the wording of the general and flow
        /// labels above, so Pending gives "Pendiente" in all three.
        /// </summary>
        public static string GetDescription(this ClientStatusEnum status) =>
            status switch
            {
                ClientStatusEnum.Draft => "Borrador",
                ClientStatusEnum.Pending => "Pendiente",
                ClientStatusEnum.Active => "Activo", 
                ClientStatusEnum.Rejected => "Rechazado",
                ClientStatusEnum.Inactive => "Inactivo",
                ClientStatusEnum.Deleted => "Eliminado",
                _ => "Indefinido"
            };
        
        /// <summary>
        /// Entity-type labels, the largest mapping here. A member added to EntityTypeEnum without
        /// an arm here shows as "Indefinido" at run time, and the compiler gives no warning,
        /// because the discard arm already makes the switch exhaustive.
        /// </summary>
        public static string GetDescription(this EntityTypeEnum entityType) =>
            entityType switch
            {
                EntityTypeEnum.User => "Usuario",
                EntityTypeEnum.Profile => "Perfil",
                EntityTypeEnum.Project => "Proyecto",
                EntityTypeEnum.ClientDocument => "Documento de cliente",
                EntityTypeEnum.Supplier => "Proveedor",
                EntityTypeEnum.ProjectSupplier => "Proyecto/Proveedor",
                EntityTypeEnum.SupplierLegalDocument => "Documento legal proyecto/proveedor",
                EntityTypeEnum.SupplierPayment => "Pago a proveedor",
                EntityTypeEnum.Client => "Cliente",
                EntityTypeEnum.ClientBusiness => "Razón social de cliente",
                EntityTypeEnum.ClientLegalDocument => "Documento legal proyecto/cliente",
                EntityTypeEnum.ClientPayment => "Pago de cliente", 
                EntityTypeEnum.Expense => "Gasto",
                EntityTypeEnum.ProjectExpense => "Gasto de proyecto",
                EntityTypeEnum.LegalDocumentStatus => "Estado de documento legal",
                EntityTypeEnum.LegalDocumentType => "Tipo de documento legal",
                EntityTypeEnum.PaymentInvoiceStatus => "Estado de pago de factura",
                EntityTypeEnum.ProjectAssignment => "Asignación del proyecto",
                EntityTypeEnum.ClientDocumentType => "Tipo de documento de cliente",
                EntityTypeEnum.ProjectType => "Tipo de proyecto",
                EntityTypeEnum.ClientAcceptanceBy => "Medio de aceptación del cliente",
                EntityTypeEnum.ProjectIssue => "Observación de revisión del proyecto",
                EntityTypeEnum.DocumentIssue => "Observación de revisión del documento",
                EntityTypeEnum.Employee => "Empleado",
                EntityTypeEnum.ClientLegalDocumentFile => "Archivo de contrato de cliente",
                EntityTypeEnum.EmployeeDocument => "Documento del empleado",
                EntityTypeEnum.SupplierEvaluation => "Evaluación del proveedor",
                EntityTypeEnum.ManHours => "Horas hombre",
                EntityTypeEnum.ManHoursPeriod => "Período horas hombre",
                EntityTypeEnum.TelnelorBusinessUnit => "Unidad de negocio",
                EntityTypeEnum.ClientInvoiceMaster => "Factura de cliente",
                EntityTypeEnum.ClientInvoiceDetail => "Concepto de factura de cliente",
                EntityTypeEnum.FinancialReportSection1Detail => "Concepto en Sección 1 de RF",
                EntityTypeEnum.FinancialReportSection2Detail => "Concepto en Sección 2 de RF",
                EntityTypeEnum.ClientInvoiceIssue => "Observación de revisión de solicitud de factura",
                EntityTypeEnum.RecognizanceIssue => "Observación de revisión de solicitud de reconocimiento",
                _ => "Indefinido"
            };
        
        /// <summary>
        /// Long form: the short code, a slash, then its expansion, so PM gives "PM/Project
        /// Management". GetShortDescription below returns only the part before the slash.
        /// </summary>
        public static string GetDescription(this ProjectProcurementTypeEnum projectProcurement) =>
            projectProcurement switch
            {
                ProjectProcurementTypeEnum.PM => "PM/Project Management", 
                ProjectProcurementTypeEnum.PSPM => "PSPM/Payment Service Project Management", 
                _ => "Indefinido"
            };

        /// <summary>
        /// Returns the bare code for the same two members as GetDescription above. Keep the arms of
        /// both methods in step so both forms cover the same values.
        /// </summary>
        public static string GetShortDescription(this ProjectProcurementTypeEnum projectProcurement) =>
            projectProcurement switch {
                ProjectProcurementTypeEnum.PM => "PM", 
                ProjectProcurementTypeEnum.PSPM => "PSPM", 
                _ => "Indefinido"
            };

        /// <summary>
        /// Arms are matched top to bottom, and the discard arm last catches everything unlisted.
        /// The exception path has its own pending and reviewed wording: Exception gives "Pendiente
        /// por excepción" and ApprovedWithException gives "Revisado, con excepción".
        /// </summary>
        public static string GetDescription(this ProjectStatusEnum status) =>
            status switch
            {
                ProjectStatusEnum.Draft => "Borrador",
                ProjectStatusEnum.PendingForApproval => "Pendiente de aprobación", 
                ProjectStatusEnum.Approved => "Revisado",
                ProjectStatusEnum.Exception => "Pendiente por excepción",
                ProjectStatusEnum.ApprovedWithException => "Revisado, con excepción",
                ProjectStatusEnum.Rejected => "Rechazado",
                ProjectStatusEnum.Canceled => "Cancelado",
                ProjectStatusEnum.Closed => "Cerrado",
                ProjectStatusEnum.Hold => "Retenido",
                ProjectStatusEnum.UnderConstruction => "Pendiente por cerrar",
                ProjectStatusEnum.PendingForClose => "Pendiente por cerrar",
                ProjectStatusEnum.ClosedWithDebts => "Cerrado con deudas", 
                ProjectStatusEnum.ApprovedByOp => "Revisado por Operational",
                _ => "Indefinido"
            };
        
        /// <summary>
        /// Unlike every other method here, an unlisted value yields "-" rather than "Indefinido",
        /// so an unknown marital status shows as a dash.
        /// </summary>
        public static string GetDescription(this MaritalStatusEnum status) =>
            status switch
            {
                MaritalStatusEnum.Single => "Soltero/a",
                MaritalStatusEnum.Married => "Casado/a", 
                MaritalStatusEnum.Divorced => "Divorciado/a",
                MaritalStatusEnum.Widowed => "Viudo/a",
                MaritalStatusEnum.Separated => "Separado/a",
                MaritalStatusEnum.FreeUnion => "Unión libre",
                _ => "-"
            };
        
        /// <summary>
        /// TemporalActive gets the abbreviated "Activo-Temp.", which keeps it distinct from plain
        /// Active ("Activo") in the same list.
        /// </summary>
        public static string GetDescription(this EmployeeStatusEnum status) =>
            status switch
            {
                EmployeeStatusEnum.Draft => "Borrador",
                EmployeeStatusEnum.TemporalActive => "Activo-Temp.",
                EmployeeStatusEnum.Active => "Activo", 
                EmployeeStatusEnum.Deregistered => "Baja",
                EmployeeStatusEnum.Deleted => "Eliminado",
                _ => "Indefinido"
            };
        
        /// <summary>
        /// Only three payment states are named. Any other value of the type returns "Indefinido".
        /// </summary>
        public static string GetDescription(this PaymentStatusEnum status) =>
            status switch
            {
                PaymentStatusEnum.Planned => "Planeado",
                PaymentStatusEnum.Paid => "Pagado",
                PaymentStatusEnum.Canceled => "Cancelado",
                _ => "Indefinido"
            };

        /// <summary>
        /// The BELROREN value is shown as the bare code, with no translation.
        /// </summary>
        public static string GetDescription(this ResponsiveLetterEnum value) =>
            value switch
            {
                ResponsiveLetterEnum.NoAssigned => "Sin asignar",
                ResponsiveLetterEnum.Initial => "Inicial",
                ResponsiveLetterEnum.BELROREN => "BELROREN",
                _ => "Indefinido"
            };

        /// <summary>
        /// Employee document kinds: Register gives "Alta" and Deregister gives "Baja". "Baja" is
        /// the same word used for EventTypeEnum.Deregistered and EmployeeStatusEnum.Deregistered.
        /// </summary>
        public static string GetDescription(this EmployeeDocumentTypeEnum value) =>
            value switch
            {
                EmployeeDocumentTypeEnum.Register => "Alta",
                EmployeeDocumentTypeEnum.Active => "Activo",
                EmployeeDocumentTypeEnum.Deregister => "Baja",
                _ => "Indefinido"
            };
        
         /// <summary>
         /// Work modality labels. Local keeps the identical word, while Remote and Relocated are
         /// translated.
         /// </summary>
         public static string GetDescription(this WorkModalityEnum value) =>
            value switch
            {
                WorkModalityEnum.Local => "Local",
                WorkModalityEnum.Remote => "Remoto",
                WorkModalityEnum.Relocated => "Reubicado",
                _ => "Indefinido"
            };

         /// <summary>
         /// Taxpayer types: Physical gives "Persona Física" and Moral gives "Persona Moral".
         /// Anything else falls to "Indefinido".
         /// </summary>
         public static string GetDescription(this TaxpayerTypeEnum value) =>
            value switch
            {
                TaxpayerTypeEnum.Physical => "Persona Física",
                TaxpayerTypeEnum.Moral => "Persona Moral",
                _ => "Indefinido"
            };

         /// <summary>
         /// Si is shown as is, while No expands to "No entregado", NA gives "N/A" and InProcess
         /// gives "En proceso".
         /// </summary>
         public static string GetDescription(this RepseStatusEnum value) =>
            value switch
            {
                RepseStatusEnum.Si => "Si",
                RepseStatusEnum.No => "No entregado",
                RepseStatusEnum.NA => "N/A",
                RepseStatusEnum.InProcess => "En proceso",
                _ => "Indefinido"
            };

         /// <summary>
         /// Man-hours review chain. Each intermediate ApprovedBy member names the reviewing role in
         /// its label with "Revisado por", and only the final Approved uses "Aprobado".
         /// </summary>
         public static string GetDescription(this ManHoursEnum value) =>
            value switch
            {
                ManHoursEnum.Draft => "Borrador",
                ManHoursEnum.Pending => "Pendiente",
                ManHoursEnum.ApprovedByOperational => "Revisado por Op. Admin",
                ManHoursEnum.ApprovedByLeader => "Revisado por el Líder",
                ManHoursEnum.ApprovedByManHoursLeader => "Revisado por Resp. HH",
                ManHoursEnum.ApprovedByNorvatec => "Revisado por NORVATEC Admin.",
                ManHoursEnum.Approved => "Aprobado",
                ManHoursEnum.Rejected => "Rechazado",
                _ => "Indefinido"
            };
         /// <summary>
         /// Three-valued document completeness: No, Incomplete ("Incompleto") and Yes, which shows
         /// as "Si".
         /// </summary>
         public static string GetDescription(this SupplierDocumentsEnum value) =>
            value switch
            {
                SupplierDocumentsEnum.No => "No",
                SupplierDocumentsEnum.Incomplete => "Incompleto",
                SupplierDocumentsEnum.Yes => "Si",
                _ => "Indefinido"
            };

         /// <summary>
         /// Invoice labels for general lists. RequestRejected and InvoiceRejected both show
         /// "Rechazada" here, so a reader cannot tell them apart. Use GetIndividualDescription when
         /// the two must differ.
         /// </summary>
         public static string GetDescription(this InvoiceStatusEnum value) =>
            value switch
            {
                InvoiceStatusEnum.Draft => "Borrador",
                InvoiceStatusEnum.Pending => "Pendiente",
                InvoiceStatusEnum.RequestApproved => "Solicitud aprobada",
                InvoiceStatusEnum.Requested => "Solicitada",
                InvoiceStatusEnum.Issued => "Emitida",
                InvoiceStatusEnum.Approved => "Factura aprobada",
                InvoiceStatusEnum.Paid => "Pagada",
                InvoiceStatusEnum.RequestRejected => "Rechazada",
                InvoiceStatusEnum.InvoiceRejected => "Rechazada",
                InvoiceStatusEnum.Canceled => "Cancelada",
                InvoiceStatusEnum.CancelPending => "Cancelación pendiente",
                InvoiceStatusEnum.CancelApproved => "Cancelación aprobada",
                InvoiceStatusEnum.CancelRequested => "Cancelación solicitada",
                InvoiceStatusEnum.CancelRejected => "Cancelación rechazada",
                InvoiceStatusEnum.Delivered => "Entregada",
                _ => "Indefinido"
            };

         /// <summary>
         /// Identical to GetDescription except for the two rejection states: RequestRejected gives
         /// "Solicitud Rechazada" and InvoiceRejected gives "Factura Rechazada". A change to any
         /// other arm should be mirrored in both methods.
         /// </summary>
         public static string GetIndividualDescription(this InvoiceStatusEnum value) =>
            value switch
            {
                InvoiceStatusEnum.Draft => "Borrador",
                InvoiceStatusEnum.Pending => "Pendiente",
                InvoiceStatusEnum.RequestApproved => "Solicitud aprobada",
                InvoiceStatusEnum.Requested => "Solicitada",
                InvoiceStatusEnum.Issued => "Emitida",
                InvoiceStatusEnum.Approved => "Factura aprobada",
                InvoiceStatusEnum.Paid => "Pagada",
                InvoiceStatusEnum.RequestRejected => "Solicitud Rechazada",
                InvoiceStatusEnum.InvoiceRejected => "Factura Rechazada",
                InvoiceStatusEnum.Canceled => "Cancelada",
                InvoiceStatusEnum.CancelPending => "Cancelación pendiente",
                InvoiceStatusEnum.CancelApproved => "Cancelación aprobada",
                InvoiceStatusEnum.CancelRequested => "Cancelación solicitada",
                InvoiceStatusEnum.CancelRejected => "Cancelación rechazada",
                InvoiceStatusEnum.Delivered => "Entregada",
                _ => "Indefinido"
            };

         /// <summary>
         /// Collapses the fifteen named invoice statuses into seven payment-view stages. Both
         /// rejections go back to "Borrador", and Pending, RequestApproved and Requested show "En
         /// revisión ". Issued and Approved show "Pendiente de entrega", and the four
         /// Cancel-prefixed steps show "En cancelación", while only Canceled shows "Cancelada".
         /// Every member named in GetDescription has a bucket here.
         /// </summary>
         public static string GetDescriptionForPayment(this InvoiceStatusEnum value) =>
            value switch
            {
                InvoiceStatusEnum.Draft or InvoiceStatusEnum.RequestRejected or
                InvoiceStatusEnum.InvoiceRejected => "Borrador",
                InvoiceStatusEnum.Pending or InvoiceStatusEnum.RequestApproved or
                    InvoiceStatusEnum.Requested => "En revisión ",
                InvoiceStatusEnum.Issued or InvoiceStatusEnum.Approved => "Pendiente de entrega",
                InvoiceStatusEnum.Delivered => "Entregada",
                InvoiceStatusEnum.Paid => "Pagada",
                InvoiceStatusEnum.Canceled => "Cancelada",
                InvoiceStatusEnum.CancelPending or InvoiceStatusEnum.CancelApproved or
                    InvoiceStatusEnum.CancelRequested or InvoiceStatusEnum.CancelRejected => "En cancelación",
                _ => "Indefinido"
            };
         
         /// <summary>
         /// The request pair (RequestApproved, RequestRejected) is labeled apart from the final
         /// Approved ("Revisado") and Rejected ("Rechazado").
         /// </summary>
         public static string GetDescription(this RecognizanceStatusEnum value) =>
            value switch
            {
                RecognizanceStatusEnum.Draft => "Borrador",
                RecognizanceStatusEnum.Pending => "Pendiente",
                RecognizanceStatusEnum.RequestApproved => "Solicitud aprobada",
                RecognizanceStatusEnum.Requested => "Solicitado",
                RecognizanceStatusEnum.Approved => "Revisado",
                RecognizanceStatusEnum.RequestRejected => "Solicitud rechazada",
                RecognizanceStatusEnum.Rejected => "Rechazado",
                RecognizanceStatusEnum.Canceled => "Cancelado",
                _ => "Indefinido"
            };
                 
         /// <summary>
         /// Labels for the two named configuration property groups. Anything else gives
         /// "Indefinido".
         /// </summary>
         public static string GetDescription(this PropertyGroupEnum value) =>
            value switch
            {
                PropertyGroupEnum.General => "Configuración general",
                PropertyGroupEnum.EmailNotification => "Configuración de correo para notificaciones",
                _ => "Indefinido"
            };

	 /// <summary>
	 /// Supplier invoice labels. The two review stages are told apart by the text after
	 /// "Revisado.", and each payment sub-step has its own wording.
	 /// </summary>
	 public static string GetDescription(this SupplierInvoiceStatusEnum value) =>
	    value switch
	    {
		SupplierInvoiceStatusEnum.Draft => "Borrador",
		SupplierInvoiceStatusEnum.Pending => "Pendiente",
		SupplierInvoiceStatusEnum.ApprovedByOp => "Revisado. Operational",
		SupplierInvoiceStatusEnum.ApprovedByNorvatec => "Revisado. NORVATEC",
		SupplierInvoiceStatusEnum.PendingForPayment => "Pago pendiente",
		SupplierInvoiceStatusEnum.PaymentRequested => "pago solicitado",
		SupplierInvoiceStatusEnum.PaymentApproved => "Pago aprobado",
		SupplierInvoiceStatusEnum.PaymentScheduled => "Pago programado",
		SupplierInvoiceStatusEnum.Paid => "Pagado",
		SupplierInvoiceStatusEnum.Rejected => "Rechazado",
		SupplierInvoiceStatusEnum.PaymentRequestRejected => "Solic. pago rechazado",
	        _ => "indefinido"
	    };
	
	 /// <summary>
	 /// Payment-view buckets for supplier invoices, covering every member named in GetDescription
	 /// above. Both rejections go back to "Borrador", and the three review stages show "En revisión
	 /// ". The four payment sub-steps show "Pendiente de pago", so PaymentScheduled gives
	 /// "Pendiente de pago", and Paid shows "Pagada".
	 /// </summary>
	 public static string GetDescriptionForPayment(this SupplierInvoiceStatusEnum value) =>
	    value switch
	    {
		SupplierInvoiceStatusEnum.Draft or SupplierInvoiceStatusEnum.Rejected or 
		SupplierInvoiceStatusEnum.PaymentRequestRejected => "Borrador",
		SupplierInvoiceStatusEnum.Pending or
		SupplierInvoiceStatusEnum.ApprovedByOp or SupplierInvoiceStatusEnum.ApprovedByNorvatec => "En revisión ",
		SupplierInvoiceStatusEnum.PendingForPayment or SupplierInvoiceStatusEnum.PaymentRequested or
		SupplierInvoiceStatusEnum.PaymentApproved or SupplierInvoiceStatusEnum.PaymentScheduled => "Pendiente de pago" ,
		SupplierInvoiceStatusEnum.Paid => "Pagada",
		_ => "Indefinido"
	    };

	/// <summary>
	/// Project roles: SubDirector is shown as "Líder de unidad" rather than a rendering of its
	/// name, and PmSupport keeps its English wording.
	/// </summary>
	public static string GetDescription(this ProjectPositionEnum value) =>
	    value switch
	    {
		ProjectPositionEnum.Director => "Director",
		ProjectPositionEnum.SubDirector => "Líder de unidad",
		ProjectPositionEnum.PmLeader => "PM Líder",
		ProjectPositionEnum.PmSupport => "PM Support",
		_ => "Indefinido"
	    };	    

    }
