namespace Proj4CSharp.InitFiles {
    public partial class EPSG {
        
        public static string EPSG_2464 {
            get {
                return ResourceManager.GetString("EPSG_2464", resourceCulture);
            }
        }
        
        public static string EPSG_2465 {
            get {
                return ResourceManager.GetString("EPSG_2465", resourceCulture);
            }
        }

        public static string EPSG_2466 {
            get {
                return ResourceManager.GetString("EPSG_2466", resourceCulture);
            }
        }
        
        public static string EPSG_2467 {
            get {
                return ResourceManager.GetString("EPSG_2467", resourceCulture);
            }
        }
        
        public static string EPSG_2468 {
            get {
                return ResourceManager.GetString("EPSG_2468", resourceCulture);
            }
        }
        
        public static string EPSG_2469 {
            get {
                return ResourceManager.GetString("EPSG_2469", resourceCulture);
            }
        }
        
        public static string EPSG_2470 {
            get {
                return ResourceManager.GetString("EPSG_2470", resourceCulture);
            }
        }
        
        public static string EPSG_2471 {
            get {
                return ResourceManager.GetString("EPSG_2471", resourceCulture);
            }
        }
        
        public static string EPSG_24718 {
            get {
                return ResourceManager.GetString("EPSG_24718", resourceCulture);
            }
        }
        
        public static string EPSG_24719 {
            get {
                return ResourceManager.GetString("EPSG_24719", resourceCulture);
            }
        }

        public static string EPSG_2472 {
            get {
                return ResourceManager.GetString("EPSG_2472", resourceCulture);
            }
        }
        
        public static string EPSG_24720 {
            get {
                return ResourceManager.GetString("EPSG_24720", resourceCulture);
            }
        }
        
        public static string EPSG_2473 {
            get {
                return ResourceManager.GetString("EPSG_2473", resourceCulture);
            }
        }
        
        public static string EPSG_2474 {
            get {
                return ResourceManager.GetString("EPSG_2474", resourceCulture);
            }
        }
        
        public static string EPSG_2475 {
            get {
                return ResourceManager.GetString("EPSG_2475", resourceCulture);
            }
        }
        
        public static string EPSG_2476 {
            get {
                return ResourceManager.GetString("EPSG_2476", resourceCulture);
            }
        }
        
        public static string EPSG_2477 {
            get {
                return ResourceManager.GetString("EPSG_2477", resourceCulture);
            }
        }

        public static string EPSG_2478 {
            get {
                return ResourceManager.GetString("EPSG_2478", resourceCulture);
            }
        }
        
        public static string EPSG_2479 {
            get {
                return ResourceManager.GetString("EPSG_2479", resourceCulture);
            }
        }
        
        public static string EPSG_2480 {
            get {
                return ResourceManager.GetString("EPSG_2480", resourceCulture);
            }
        }
        
        public static string EPSG_2481 {
            get {
                return ResourceManager.GetString("EPSG_2481", resourceCulture);
            }
        }
        
        public static string EPSG_24817 {
            get {
                return ResourceManager.GetString("EPSG_24817", resourceCulture);
            }
        }
        
        public static string EPSG_24818 {
            get {
                return ResourceManager.GetString("EPSG_24818", resourceCulture);
            }
        }
        
        public static string EPSG_24819 {
            get {
                return ResourceManager.GetString("EPSG_24819", resourceCulture);
            }
        }
        
        public static string EPSG_2482 {
            get {
                return ResourceManager.GetString("EPSG_2482", resourceCulture);
            }
        }
        
        public static string EPSG_24820 {
            get {
                return ResourceManager.GetString("EPSG_24820", resourceCulture);
            }
        }
        
        public static string EPSG_24821 {
            get {
                return ResourceManager.GetString("EPSG_24821", resourceCulture);
            }
        }
        
        public static string EPSG_2483 {
            get {
                return ResourceManager.GetString("EPSG_2483", resourceCulture);
            }
        }
        
        public static string EPSG_2484 {
            get {
                return ResourceManager.GetString("EPSG_2484", resourceCulture);
            }
        }
        
        public static string EPSG_2485 {
            get {
                return ResourceManager.GetString("EPSG_2485", resourceCulture);
            }
        }
        
        public static string EPSG_2486 {
            get {
                return ResourceManager.GetString("EPSG_2486", resourceCulture);
            }
        }
        
        public static string EPSG_2487 {
            get {
                return ResourceManager.GetString("EPSG_2487", resourceCulture);
            }
        }
        
        public static string EPSG_24877 {
            get {
                return ResourceManager.GetString("EPSG_24877", resourceCulture);
            }
        }
        
        public static string EPSG_24878 {
            get {
                return ResourceManager.GetString("EPSG_24878", resourceCulture);
            }
        }
        
        public static string EPSG_24879 {
            get {
                return ResourceManager.GetString("EPSG_24879", resourceCulture);
            }
        }
        
        public static string EPSG_2488 {
            get {
                return ResourceManager.GetString("EPSG_2488", resourceCulture);
            }
        }
        
        public static string EPSG_24880 {
            get {
                return ResourceManager.GetString("EPSG_24880", resourceCulture);
            }
        }
        
        public static string EPSG_24881 {
            get {
                return ResourceManager.GetString("EPSG_24881", resourceCulture);
            }
        }
        
        public static string EPSG_24882 {
            get {
                return ResourceManager.GetString("EPSG_24882", resourceCulture);
            }
        }
        
        public static string EPSG_2489 {
            get {
                return ResourceManager.GetString("EPSG_2489", resourceCulture);
            }
        }
        
        public static string EPSG_24891 {
            get {
                return ResourceManager.GetString("EPSG_24891", resourceCulture);
            }
        }
        
        public static string EPSG_24892 {
            get {
                return ResourceManager.GetString("EPSG_24892", resourceCulture);
            }
        }
        
        public static string EPSG_24893 {
            get {
                return ResourceManager.GetString("EPSG_24893", resourceCulture);
            }
        }
        
        public static string EPSG_2490 {
            get {
                return ResourceManager.GetString("EPSG_2490", resourceCulture);
            }
        }
        
        public static string EPSG_2491 {
            get {
                return ResourceManager.GetString("EPSG_2491", resourceCulture);
            }
        }
        
        public static string EPSG_2492 {
            get {
                return ResourceManager.GetString("EPSG_2492", resourceCulture);
            }
        }
        
        public static string EPSG_2493 {
            get {
                return ResourceManager.GetString("EPSG_2493", resourceCulture);
            }
        }
        
        public static string EPSG_2494 {
            get {
                return ResourceManager.GetString("EPSG_2494", resourceCulture);
            }
        }
        
        public static string EPSG_2495 {
            get {
                return ResourceManager.GetString("EPSG_2495", resourceCulture);
            }
        }
        
        public static string EPSG_2496 {
            get {
                return ResourceManager.GetString("EPSG_2496", resourceCulture);
            }
        }
        
        public static string EPSG_2497 {
            get {
                return ResourceManager.GetString("EPSG_2497", resourceCulture);
            }
        }
        
        public static string EPSG_2498 {
            get {
                return ResourceManager.GetString("EPSG_2498", resourceCulture);
            }
        }
        
        public static string EPSG_2499 {
            get {
                return ResourceManager.GetString("EPSG_2499", resourceCulture);
            }
        }
        
        public static string EPSG_2500 {
            get {
                return ResourceManager.GetString("EPSG_2500", resourceCulture);
            }
        }
        
        public static string EPSG_25000 {
            get {
                return ResourceManager.GetString("EPSG_25000", resourceCulture);
            }
        }
        
        public static string EPSG_2501 {
            get {
                return ResourceManager.GetString("EPSG_2501", resourceCulture);
            }
        }
        
        public static string EPSG_2502 {
            get {
                return ResourceManager.GetString("EPSG_2502", resourceCulture);
            }
        }
        
        public static string EPSG_2503 {
            get {
                return ResourceManager.GetString("EPSG_2503", resourceCulture);
            }
        }
        
        public static string EPSG_2504 {
            get {
                return ResourceManager.GetString("EPSG_2504", resourceCulture);
            }
        }
        
        public static string EPSG_2505 {
            get {
                return ResourceManager.GetString("EPSG_2505", resourceCulture);
            }
        }

        public static string EPSG_2506 {
            get {
                return ResourceManager.GetString("EPSG_2506", resourceCulture);
            }
        }
        
        public static string EPSG_2507 {
            get {
                return ResourceManager.GetString("EPSG_2507", resourceCulture);
            }
        }
        
        public static string EPSG_2508 {
            get {
                return ResourceManager.GetString("EPSG_2508", resourceCulture);
            }
        }
        
        public static string EPSG_2509 {
            get {
                return ResourceManager.GetString("EPSG_2509", resourceCulture);
            }
        }
        
        public static string EPSG_2510 {
            get {
                return ResourceManager.GetString("EPSG_2510", resourceCulture);
            }
        }
        
        public static string EPSG_2511 {
            get {
                return ResourceManager.GetString("EPSG_2511", resourceCulture);
            }
        }
        
        public static string EPSG_2512 {
            get {
                return ResourceManager.GetString("EPSG_2512", resourceCulture);
            }
        }
        
        public static string EPSG_2513 {
            get {
                return ResourceManager.GetString("EPSG_2513", resourceCulture);
            }
        }
        
        public static string EPSG_2514 {
            get {
                return ResourceManager.GetString("EPSG_2514", resourceCulture);
            }
        }
        
        public static string EPSG_2515 {
            get {
                return ResourceManager.GetString("EPSG_2515", resourceCulture);
            }
        }
        
        public static string EPSG_2516 {
            get {
                return ResourceManager.GetString("EPSG_2516", resourceCulture);
            }
        }
        
        public static string EPSG_2517 {
            get {
                return ResourceManager.GetString("EPSG_2517", resourceCulture);
            }
        }
        
        public static string EPSG_2518 {
            get {
                return ResourceManager.GetString("EPSG_2518", resourceCulture);
            }
        }
        
        public static string EPSG_2519 {
            get {
                return ResourceManager.GetString("EPSG_2519", resourceCulture);
            }
        }

        public static string EPSG_2520 {
            get {
                return ResourceManager.GetString("EPSG_2520", resourceCulture);
            }
        }
        
        public static string EPSG_2521 {
            get {
                return ResourceManager.GetString("EPSG_2521", resourceCulture);
            }
        }
        
        public static string EPSG_2522 {
            get {
                return ResourceManager.GetString("EPSG_2522", resourceCulture);
            }
        }
        
        public static string EPSG_2523 {
            get {
                return ResourceManager.GetString("EPSG_2523", resourceCulture);
            }
        }
        
        public static string EPSG_25231 {
            get {
                return ResourceManager.GetString("EPSG_25231", resourceCulture);
            }
        }

        public static string EPSG_2524 {
            get {
                return ResourceManager.GetString("EPSG_2524", resourceCulture);
            }
        }
        
        public static string EPSG_2525 {
            get {
                return ResourceManager.GetString("EPSG_2525", resourceCulture);
            }
        }
        
        public static string EPSG_2526 {
            get {
                return ResourceManager.GetString("EPSG_2526", resourceCulture);
            }
        }
        
        public static string EPSG_2527 {
            get {
                return ResourceManager.GetString("EPSG_2527", resourceCulture);
            }
        }
        
        public static string EPSG_2528 {
            get {
                return ResourceManager.GetString("EPSG_2528", resourceCulture);
            }
        }
        
        public static string EPSG_2529 {
            get {
                return ResourceManager.GetString("EPSG_2529", resourceCulture);
            }
        }
        
        public static string EPSG_2530 {
            get {
                return ResourceManager.GetString("EPSG_2530", resourceCulture);
            }
        }
        
        public static string EPSG_2531 {
            get {
                return ResourceManager.GetString("EPSG_2531", resourceCulture);
            }
        }
        
        public static string EPSG_2532 {
            get {
                return ResourceManager.GetString("EPSG_2532", resourceCulture);
            }
        }
        
        public static string EPSG_2533 {
            get {
                return ResourceManager.GetString("EPSG_2533", resourceCulture);
            }
        }
        
        public static string EPSG_2534 {
            get {
                return ResourceManager.GetString("EPSG_2534", resourceCulture);
            }
        }
        
        public static string EPSG_2535 {
            get {
                return ResourceManager.GetString("EPSG_2535", resourceCulture);
            }
        }
        
        public static string EPSG_2536 {
            get {
                return ResourceManager.GetString("EPSG_2536", resourceCulture);
            }
        }
        
        public static string EPSG_2537 {
            get {
                return ResourceManager.GetString("EPSG_2537", resourceCulture);
            }
        }
        
        public static string EPSG_2538 {
            get {
                return ResourceManager.GetString("EPSG_2538", resourceCulture);
            }
        }
        
        public static string EPSG_2539 {
            get {
                return ResourceManager.GetString("EPSG_2539", resourceCulture);
            }
        }
        
        public static string EPSG_25391 {
            get {
                return ResourceManager.GetString("EPSG_25391", resourceCulture);
            }
        }
        
        public static string EPSG_25392 {
            get {
                return ResourceManager.GetString("EPSG_25392", resourceCulture);
            }
        }

        public static string EPSG_25393 {
            get {
                return ResourceManager.GetString("EPSG_25393", resourceCulture);
            }
        }

        public static string EPSG_25394 {
            get {
                return ResourceManager.GetString("EPSG_25394", resourceCulture);
            }
        }
        
        public static string EPSG_25395 {
            get {
                return ResourceManager.GetString("EPSG_25395", resourceCulture);
            }
        }

        public static string EPSG_2540 {
            get {
                return ResourceManager.GetString("EPSG_2540", resourceCulture);
            }
        }
        
        public static string EPSG_2541 {
            get {
                return ResourceManager.GetString("EPSG_2541", resourceCulture);
            }
        }
        
        public static string EPSG_2542 {
            get {
                return ResourceManager.GetString("EPSG_2542", resourceCulture);
            }
        }
        
        public static string EPSG_2543 {
            get {
                return ResourceManager.GetString("EPSG_2543", resourceCulture);
            }
        }
        
        public static string EPSG_2544 {
            get {
                return ResourceManager.GetString("EPSG_2544", resourceCulture);
            }
        }
        
        public static string EPSG_2545 {
            get {
                return ResourceManager.GetString("EPSG_2545", resourceCulture);
            }
        }
        
        public static string EPSG_2546 {
            get {
                return ResourceManager.GetString("EPSG_2546", resourceCulture);
            }
        }
        
        public static string EPSG_2547 {
            get {
                return ResourceManager.GetString("EPSG_2547", resourceCulture);
            }
        }
        
        public static string EPSG_2548 {
            get {
                return ResourceManager.GetString("EPSG_2548", resourceCulture);
            }
        }
        
        public static string EPSG_2549 {
            get {
                return ResourceManager.GetString("EPSG_2549", resourceCulture);
            }
        }
        
        public static string EPSG_2550 {
            get {
                return ResourceManager.GetString("EPSG_2550", resourceCulture);
            }
        }
        
        public static string EPSG_2551 {
            get {
                return ResourceManager.GetString("EPSG_2551", resourceCulture);
            }
        }
        
        public static string EPSG_2552 {
            get {
                return ResourceManager.GetString("EPSG_2552", resourceCulture);
            }
        }
        
        public static string EPSG_2553 {
            get {
                return ResourceManager.GetString("EPSG_2553", resourceCulture);
            }
        }
        
        public static string EPSG_2554 {
            get {
                return ResourceManager.GetString("EPSG_2554", resourceCulture);
            }
        }
        
        public static string EPSG_2555 {
            get {
                return ResourceManager.GetString("EPSG_2555", resourceCulture);
            }
        }
        
        public static string EPSG_2556 {
            get {
                return ResourceManager.GetString("EPSG_2556", resourceCulture);
            }
        }
        
        public static string EPSG_2557 {
            get {
                return ResourceManager.GetString("EPSG_2557", resourceCulture);
            }
        }
        
        public static string EPSG_2558 {
            get {
                return ResourceManager.GetString("EPSG_2558", resourceCulture);
            }
        }
        
        public static string EPSG_2559 {
            get {
                return ResourceManager.GetString("EPSG_2559", resourceCulture);
            }
        }
        
        public static string EPSG_2560 {
            get {
                return ResourceManager.GetString("EPSG_2560", resourceCulture);
            }
        }
        
        public static string EPSG_2561 {
            get {
                return ResourceManager.GetString("EPSG_2561", resourceCulture);
            }
        }
        
        public static string EPSG_2562 {
            get {
                return ResourceManager.GetString("EPSG_2562", resourceCulture);
            }
        }
        
        public static string EPSG_2563 {
            get {
                return ResourceManager.GetString("EPSG_2563", resourceCulture);
            }
        }

        public static string EPSG_2564 {
            get {
                return ResourceManager.GetString("EPSG_2564", resourceCulture);
            }
        }
        
        public static string EPSG_2565 {
            get {
                return ResourceManager.GetString("EPSG_2565", resourceCulture);
            }
        }
        
        public static string EPSG_2566 {
            get {
                return ResourceManager.GetString("EPSG_2566", resourceCulture);
            }
        }
        
        public static string EPSG_2567 {
            get {
                return ResourceManager.GetString("EPSG_2567", resourceCulture);
            }
        }
        
        public static string EPSG_2568 {
            get {
                return ResourceManager.GetString("EPSG_2568", resourceCulture);
            }
        }
        
        public static string EPSG_2569 {
            get {
                return ResourceManager.GetString("EPSG_2569", resourceCulture);
            }
        }
        
        public static string EPSG_2570 {
            get {
                return ResourceManager.GetString("EPSG_2570", resourceCulture);
            }
        }

        public static string EPSG_25700 {
            get {
                return ResourceManager.GetString("EPSG_25700", resourceCulture);
            }
        }
        
        public static string EPSG_2571 {
            get {
                return ResourceManager.GetString("EPSG_2571", resourceCulture);
            }
        }
        
        public static string EPSG_2572 {
            get {
                return ResourceManager.GetString("EPSG_2572", resourceCulture);
            }
        }
        
        public static string EPSG_2573 {
            get {
                return ResourceManager.GetString("EPSG_2573", resourceCulture);
            }
        }
        
        public static string EPSG_2574 {
            get {
                return ResourceManager.GetString("EPSG_2574", resourceCulture);
            }
        }
        
        public static string EPSG_2575 {
            get {
                return ResourceManager.GetString("EPSG_2575", resourceCulture);
            }
        }
        
        public static string EPSG_2576 {
            get {
                return ResourceManager.GetString("EPSG_2576", resourceCulture);
            }
        }
        
        public static string EPSG_2577 {
            get {
                return ResourceManager.GetString("EPSG_2577", resourceCulture);
            }
        }
        
        public static string EPSG_2578 {
            get {
                return ResourceManager.GetString("EPSG_2578", resourceCulture);
            }
        }
        
        public static string EPSG_2579 {
            get {
                return ResourceManager.GetString("EPSG_2579", resourceCulture);
            }
        }
        
        public static string EPSG_2580 {
            get {
                return ResourceManager.GetString("EPSG_2580", resourceCulture);
            }
        }
        
        public static string EPSG_2581 {
            get {
                return ResourceManager.GetString("EPSG_2581", resourceCulture);
            }
        }
        
        public static string EPSG_2582 {
            get {
                return ResourceManager.GetString("EPSG_2582", resourceCulture);
            }
        }
        
        public static string EPSG_25828 {
            get {
                return ResourceManager.GetString("EPSG_25828", resourceCulture);
            }
        }
        
        public static string EPSG_25829 {
            get {
                return ResourceManager.GetString("EPSG_25829", resourceCulture);
            }
        }
        
        public static string EPSG_2583 {
            get {
                return ResourceManager.GetString("EPSG_2583", resourceCulture);
            }
        }
        
        public static string EPSG_25830 {
            get {
                return ResourceManager.GetString("EPSG_25830", resourceCulture);
            }
        }
        
        public static string EPSG_25831 {
            get {
                return ResourceManager.GetString("EPSG_25831", resourceCulture);
            }
        }
        
        public static string EPSG_25832 {
            get {
                return ResourceManager.GetString("EPSG_25832", resourceCulture);
            }
        }
        
        public static string EPSG_25833 {
            get {
                return ResourceManager.GetString("EPSG_25833", resourceCulture);
            }
        }
        
        public static string EPSG_25834 {
            get {
                return ResourceManager.GetString("EPSG_25834", resourceCulture);
            }
        }
        
        public static string EPSG_25835 {
            get {
                return ResourceManager.GetString("EPSG_25835", resourceCulture);
            }
        }
        
        public static string EPSG_25836 {
            get {
                return ResourceManager.GetString("EPSG_25836", resourceCulture);
            }
        }
        
        public static string EPSG_25837 {
            get {
                return ResourceManager.GetString("EPSG_25837", resourceCulture);
            }
        }
        
        public static string EPSG_25838 {
            get {
                return ResourceManager.GetString("EPSG_25838", resourceCulture);
            }
        }

        public static string EPSG_2584 {
            get {
                return ResourceManager.GetString("EPSG_2584", resourceCulture);
            }
        }
        
        public static string EPSG_2585 {
            get {
                return ResourceManager.GetString("EPSG_2585", resourceCulture);
            }
        }
        
        public static string EPSG_2586 {
            get {
                return ResourceManager.GetString("EPSG_2586", resourceCulture);
            }
        }
        
        public static string EPSG_2587 {
            get {
                return ResourceManager.GetString("EPSG_2587", resourceCulture);
            }
        }
        
        public static string EPSG_2588 {
            get {
                return ResourceManager.GetString("EPSG_2588", resourceCulture);
            }
        }
        
        public static string EPSG_25884 {
            get {
                return ResourceManager.GetString("EPSG_25884", resourceCulture);
            }
        }
        
        public static string EPSG_2589 {
            get {
                return ResourceManager.GetString("EPSG_2589", resourceCulture);
            }
        }
        
        public static string EPSG_2590 {
            get {
                return ResourceManager.GetString("EPSG_2590", resourceCulture);
            }
        }
        
        public static string EPSG_2591 {
            get {
                return ResourceManager.GetString("EPSG_2591", resourceCulture);
            }
        }
        
        public static string EPSG_2592 {
            get {
                return ResourceManager.GetString("EPSG_2592", resourceCulture);
            }
        }
        
        public static string EPSG_2593 {
            get {
                return ResourceManager.GetString("EPSG_2593", resourceCulture);
            }
        }
        
        public static string EPSG_25932 {
            get {
                return ResourceManager.GetString("EPSG_25932", resourceCulture);
            }
        }
        
        public static string EPSG_2594 {
            get {
                return ResourceManager.GetString("EPSG_2594", resourceCulture);
            }
        }
        
        public static string EPSG_2595 {
            get {
                return ResourceManager.GetString("EPSG_2595", resourceCulture);
            }
        }
        
        public static string EPSG_2596 {
            get {
                return ResourceManager.GetString("EPSG_2596", resourceCulture);
            }
        }
        
        public static string EPSG_2597 {
            get {
                return ResourceManager.GetString("EPSG_2597", resourceCulture);
            }
        }
        
        public static string EPSG_2598 {
            get {
                return ResourceManager.GetString("EPSG_2598", resourceCulture);
            }
        }
        
        public static string EPSG_2599 {
            get {
                return ResourceManager.GetString("EPSG_2599", resourceCulture);
            }
        }

        public static string EPSG_2600 {
            get {
                return ResourceManager.GetString("EPSG_2600", resourceCulture);
            }
        }
        
        public static string EPSG_2601 {
            get {
                return ResourceManager.GetString("EPSG_2601", resourceCulture);
            }
        }
        
        public static string EPSG_2602 {
            get {
                return ResourceManager.GetString("EPSG_2602", resourceCulture);
            }
        }
        
        public static string EPSG_2603 {
            get {
                return ResourceManager.GetString("EPSG_2603", resourceCulture);
            }
        }
        
        public static string EPSG_2604 {
            get {
                return ResourceManager.GetString("EPSG_2604", resourceCulture);
            }
        }
        
        public static string EPSG_2605 {
            get {
                return ResourceManager.GetString("EPSG_2605", resourceCulture);
            }
        }
        
        public static string EPSG_2606 {
            get {
                return ResourceManager.GetString("EPSG_2606", resourceCulture);
            }
        }
        
        public static string EPSG_2607 {
            get {
                return ResourceManager.GetString("EPSG_2607", resourceCulture);
            }
        }
        
        public static string EPSG_2608 {
            get {
                return ResourceManager.GetString("EPSG_2608", resourceCulture);
            }
        }
        
        public static string EPSG_2609 {
            get {
                return ResourceManager.GetString("EPSG_2609", resourceCulture);
            }
        }
        
        public static string EPSG_2610 {
            get {
                return ResourceManager.GetString("EPSG_2610", resourceCulture);
            }
        }
        
        public static string EPSG_2611 {
            get {
                return ResourceManager.GetString("EPSG_2611", resourceCulture);
            }
        }
        
        public static string EPSG_2612 {
            get {
                return ResourceManager.GetString("EPSG_2612", resourceCulture);
            }
        }
        
        public static string EPSG_2613 {
            get {
                return ResourceManager.GetString("EPSG_2613", resourceCulture);
            }
        }
        
        public static string EPSG_2614 {
            get {
                return ResourceManager.GetString("EPSG_2614", resourceCulture);
            }
        }
        
        public static string EPSG_2615 {
            get {
                return ResourceManager.GetString("EPSG_2615", resourceCulture);
            }
        }
        
        public static string EPSG_2616 {
            get {
                return ResourceManager.GetString("EPSG_2616", resourceCulture);
            }
        }
        
        public static string EPSG_2617 {
            get {
                return ResourceManager.GetString("EPSG_2617", resourceCulture);
            }
        }
        
        public static string EPSG_2618 {
            get {
                return ResourceManager.GetString("EPSG_2618", resourceCulture);
            }
        }
        
        public static string EPSG_2619 {
            get {
                return ResourceManager.GetString("EPSG_2619", resourceCulture);
            }
        }

        public static string EPSG_26191 {
            get {
                return ResourceManager.GetString("EPSG_26191", resourceCulture);
            }
        }
        
        public static string EPSG_26192 {
            get {
                return ResourceManager.GetString("EPSG_26192", resourceCulture);
            }
        }
        
        public static string EPSG_26193 {
            get {
                return ResourceManager.GetString("EPSG_26193", resourceCulture);
            }
        }
        
        public static string EPSG_26194 {
            get {
                return ResourceManager.GetString("EPSG_26194", resourceCulture);
            }
        }
        
        public static string EPSG_26195 {
            get {
                return ResourceManager.GetString("EPSG_26195", resourceCulture);
            }
        }
        
        public static string EPSG_2620 {
            get {
                return ResourceManager.GetString("EPSG_2620", resourceCulture);
            }
        }
        
        public static string EPSG_2621 {
            get {
                return ResourceManager.GetString("EPSG_2621", resourceCulture);
            }
        }
        
        public static string EPSG_2622 {
            get {
                return ResourceManager.GetString("EPSG_2622", resourceCulture);
            }
        }
        
        public static string EPSG_2623 {
            get {
                return ResourceManager.GetString("EPSG_2623", resourceCulture);
            }
        }
        
        public static string EPSG_26237 {
            get {
                return ResourceManager.GetString("EPSG_26237", resourceCulture);
            }
        }
        
        public static string EPSG_2624 {
            get {
                return ResourceManager.GetString("EPSG_2624", resourceCulture);
            }
        }
        
        public static string EPSG_2625 {
            get {
                return ResourceManager.GetString("EPSG_2625", resourceCulture);
            }
        }
        
        public static string EPSG_2626 {
            get {
                return ResourceManager.GetString("EPSG_2626", resourceCulture);
            }
        }
        
        public static string EPSG_2627 {
            get {
                return ResourceManager.GetString("EPSG_2627", resourceCulture);
            }
        }
        
        public static string EPSG_2628 {
            get {
                return ResourceManager.GetString("EPSG_2628", resourceCulture);
            }
        }
        
        public static string EPSG_2629 {
            get {
                return ResourceManager.GetString("EPSG_2629", resourceCulture);
            }
        }
        
        public static string EPSG_2630 {
            get {
                return ResourceManager.GetString("EPSG_2630", resourceCulture);
            }
        }
        
        public static string EPSG_2631 {
            get {
                return ResourceManager.GetString("EPSG_2631", resourceCulture);
            }
        }
        
        public static string EPSG_2632 {
            get {
                return ResourceManager.GetString("EPSG_2632", resourceCulture);
            }
        }
        
        public static string EPSG_2633 {
            get {
                return ResourceManager.GetString("EPSG_2633", resourceCulture);
            }
        }
        
        public static string EPSG_26331 {
            get {
                return ResourceManager.GetString("EPSG_26331", resourceCulture);
            }
        }
        
        public static string EPSG_26332 {
            get {
                return ResourceManager.GetString("EPSG_26332", resourceCulture);
            }
        }
        
        public static string EPSG_2634 {
            get {
                return ResourceManager.GetString("EPSG_2634", resourceCulture);
            }
        }
        
        public static string EPSG_2635 {
            get {
                return ResourceManager.GetString("EPSG_2635", resourceCulture);
            }
        }
        
        public static string EPSG_2636 {
            get {
                return ResourceManager.GetString("EPSG_2636", resourceCulture);
            }
        }
        
        public static string EPSG_2637 {
            get {
                return ResourceManager.GetString("EPSG_2637", resourceCulture);
            }
        }
        
        public static string EPSG_2638 {
            get {
                return ResourceManager.GetString("EPSG_2638", resourceCulture);
            }
        }
        
        public static string EPSG_2639 {
            get {
                return ResourceManager.GetString("EPSG_2639", resourceCulture);
            }
        }
        
        public static string EPSG_26391 {
            get {
                return ResourceManager.GetString("EPSG_26391", resourceCulture);
            }
        }
        
        public static string EPSG_26392 {
            get {
                return ResourceManager.GetString("EPSG_26392", resourceCulture);
            }
        }
        
        public static string EPSG_26393 {
            get {
                return ResourceManager.GetString("EPSG_26393", resourceCulture);
            }
        }
        
        public static string EPSG_2640 {
            get {
                return ResourceManager.GetString("EPSG_2640", resourceCulture);
            }
        }
        
        public static string EPSG_2641 {
            get {
                return ResourceManager.GetString("EPSG_2641", resourceCulture);
            }
        }
        
        public static string EPSG_2642 {
            get {
                return ResourceManager.GetString("EPSG_2642", resourceCulture);
            }
        }
        
        public static string EPSG_2643 {
            get {
                return ResourceManager.GetString("EPSG_2643", resourceCulture);
            }
        }
        
        public static string EPSG_26432 {
            get {
                return ResourceManager.GetString("EPSG_26432", resourceCulture);
            }
        }
        
        public static string EPSG_2644 {
            get {
                return ResourceManager.GetString("EPSG_2644", resourceCulture);
            }
        }
        
        public static string EPSG_2645 {
            get {
                return ResourceManager.GetString("EPSG_2645", resourceCulture);
            }
        }
        
        public static string EPSG_2646 {
            get {
                return ResourceManager.GetString("EPSG_2646", resourceCulture);
            }
        }
        
        public static string EPSG_2647 {
            get {
                return ResourceManager.GetString("EPSG_2647", resourceCulture);
            }
        }
        
        public static string EPSG_2648 {
            get {
                return ResourceManager.GetString("EPSG_2648", resourceCulture);
            }
        }
        
        public static string EPSG_2649 {
            get {
                return ResourceManager.GetString("EPSG_2649", resourceCulture);
            }
        }
        
        public static string EPSG_2650 {
            get {
                return ResourceManager.GetString("EPSG_2650", resourceCulture);
            }
        }
        
        public static string EPSG_2651 {
            get {
                return ResourceManager.GetString("EPSG_2651", resourceCulture);
            }
        }
        
        public static string EPSG_2652 {
            get {
                return ResourceManager.GetString("EPSG_2652", resourceCulture);
            }
        }
        
        public static string EPSG_2653 {
            get {
                return ResourceManager.GetString("EPSG_2653", resourceCulture);
            }
        }
        
        public static string EPSG_2654 {
            get {
                return ResourceManager.GetString("EPSG_2654", resourceCulture);
            }
        }
        
        public static string EPSG_2655 {
            get {
                return ResourceManager.GetString("EPSG_2655", resourceCulture);
            }
        }
        
        public static string EPSG_2656 {
            get {
                return ResourceManager.GetString("EPSG_2656", resourceCulture);
            }
        }
        
        public static string EPSG_2657 {
            get {
                return ResourceManager.GetString("EPSG_2657", resourceCulture);
            }
        }
        
        public static string EPSG_2658 {
            get {
                return ResourceManager.GetString("EPSG_2658", resourceCulture);
            }
        }

        public static string EPSG_2659 {
            get {
                return ResourceManager.GetString("EPSG_2659", resourceCulture);
            }
        }

        public static string EPSG_26591 {
            get {
                return ResourceManager.GetString("EPSG_26591", resourceCulture);
            }
        }
        
        public static string EPSG_26592 {
            get {
                return ResourceManager.GetString("EPSG_26592", resourceCulture);
            }
        }
    }
}
