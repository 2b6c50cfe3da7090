namespace Proj4CSharp.locale.it_IT {
    using System.Reflection;
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Proj4CSharp.locale.it_IT.Messages", typeof(Messages).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Error_1 {
            get {
                return ResourceManager.GetString("Error_1", resourceCulture);
            }
        }
        
        public static string Error_10 {
            get {
                return ResourceManager.GetString("Error_10", resourceCulture);
            }
        }
        
        public static string Error_11 {
            get {
                return ResourceManager.GetString("Error_11", resourceCulture);
            }
        }
        
        public static string Error_12 {
            get {
                return ResourceManager.GetString("Error_12", resourceCulture);
            }
        }
        
        public static string Error_13 {
            get {
                return ResourceManager.GetString("Error_13", resourceCulture);
            }
        }
        
        public static string Error_14 {
            get {
                return ResourceManager.GetString("Error_14", resourceCulture);
            }
        }
        
        public static string Error_15 {
            get {
                return ResourceManager.GetString("Error_15", resourceCulture);
            }
        }
        
        public static string Error_16 {
            get {
                return ResourceManager.GetString("Error_16", resourceCulture);
            }
        }
        
        public static string Error_17 {
            get {
                return ResourceManager.GetString("Error_17", resourceCulture);
            }
        }
        
        public static string Error_18 {
            get {
                return ResourceManager.GetString("Error_18", resourceCulture);
            }
        }
        
        public static string Error_19 {
            get {
                return ResourceManager.GetString("Error_19", resourceCulture);
            }
        }
        
        public static string Error_2 {
            get {
                return ResourceManager.GetString("Error_2", resourceCulture);
            }
        }
        
        public static string Error_20 {
            get {
                return ResourceManager.GetString("Error_20", resourceCulture);
            }
        }
        
        public static string Error_21 {
            get {
                return ResourceManager.GetString("Error_21", resourceCulture);
            }
        }
        
        public static string Error_22 {
            get {
                return ResourceManager.GetString("Error_22", resourceCulture);
            }
        }
        
        public static string Error_23 {
            get {
                return ResourceManager.GetString("Error_23", resourceCulture);
            }
        }
        
        public static string Error_24 {
            get {
                return ResourceManager.GetString("Error_24", resourceCulture);
            }
        }
        
        public static string Error_25 {
            get {
                return ResourceManager.GetString("Error_25", resourceCulture);
            }
        }
        
        public static string Error_26 {
            get {
                return ResourceManager.GetString("Error_26", resourceCulture);
            }
        }
        
        public static string Error_27 {
            get {
                return ResourceManager.GetString("Error_27", resourceCulture);
            }
        }
        
        public static string Error_28 {
            get {
                return ResourceManager.GetString("Error_28", resourceCulture);
            }
        }
        
        public static string Error_29 {
            get {
                return ResourceManager.GetString("Error_29", resourceCulture);
            }
        }
        
        public static string Error_3 {
            get {
                return ResourceManager.GetString("Error_3", resourceCulture);
            }
        }
        
        public static string Error_30 {
            get {
                return ResourceManager.GetString("Error_30", resourceCulture);
            }
        }
        
        public static string Error_31 {
            get {
                return ResourceManager.GetString("Error_31", resourceCulture);
            }
        }
        
        public static string Error_32 {
            get {
                return ResourceManager.GetString("Error_32", resourceCulture);
            }
        }
        
        public static string Error_33 {
            get {
                return ResourceManager.GetString("Error_33", resourceCulture);
            }
        }
        
        public static string Error_34 {
            get {
                return ResourceManager.GetString("Error_34", resourceCulture);
            }
        }
        
        public static string Error_35 {
            get {
                return ResourceManager.GetString("Error_35", resourceCulture);
            }
        }
        
        public static string Error_36 {
            get {
                return ResourceManager.GetString("Error_36", resourceCulture);
            }
        }
        
        public static string Error_37 {
            get {
                return ResourceManager.GetString("Error_37", resourceCulture);
            }
        }
        
        public static string Error_38 {
            get {
                return ResourceManager.GetString("Error_38", resourceCulture);
            }
        }
        
        public static string Error_39 {
            get {
                return ResourceManager.GetString("Error_39", resourceCulture);
            }
        }
        
        public static string Error_4 {
            get {
                return ResourceManager.GetString("Error_4", resourceCulture);
            }
        }
        
        public static string Error_40 {
            get {
                return ResourceManager.GetString("Error_40", resourceCulture);
            }
        }
        
        public static string Error_41 {
            get {
                return ResourceManager.GetString("Error_41", resourceCulture);
            }
        }
        
        public static string Error_42 {
            get {
                return ResourceManager.GetString("Error_42", resourceCulture);
            }
        }
        
        public static string Error_43 {
            get {
                return ResourceManager.GetString("Error_43", resourceCulture);
            }
        }
        
        public static string Error_44 {
            get {
                return ResourceManager.GetString("Error_44", resourceCulture);
            }
        }
        
        public static string Error_45 {
            get {
                return ResourceManager.GetString("Error_45", resourceCulture);
            }
        }
        
        public static string Error_46 {
            get {
                return ResourceManager.GetString("Error_46", resourceCulture);
            }
        }
        
        public static string Error_47 {
            get {
                return ResourceManager.GetString("Error_47", resourceCulture);
            }
        }
        
        public static string Error_48 {
            get {
                return ResourceManager.GetString("Error_48", resourceCulture);
            }
        }
        
        public static string Error_49 {
            get {
                return ResourceManager.GetString("Error_49", resourceCulture);
            }
        }
        
        public static string Error_5 {
            get {
                return ResourceManager.GetString("Error_5", resourceCulture);
            }
        }
        
        public static string Error_50 {
            get {
                return ResourceManager.GetString("Error_50", resourceCulture);
            }
        }
        
        public static string Error_51 {
            get {
                return ResourceManager.GetString("Error_51", resourceCulture);
            }
        }
        
        public static string Error_52 {
            get {
                return ResourceManager.GetString("Error_52", resourceCulture);
            }
        }
        
        public static string Error_6 {
            get {
                return ResourceManager.GetString("Error_6", resourceCulture);
            }
        }
        
        public static string Error_7 {
            get {
                return ResourceManager.GetString("Error_7", resourceCulture);
            }
        }
        
        public static string Error_8 {
            get {
                return ResourceManager.GetString("Error_8", resourceCulture);
            }
        }
        
        public static string Error_9 {
            get {
                return ResourceManager.GetString("Error_9", resourceCulture);
            }
        }
    }
}
